using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Material pool. AsignarColorPlataformas picks one entry at random per platform.
/// </summary>
public class PrefabsMaterialesPlataformas : MonoBehaviour {
    // Atributos Públicos
    public List<Material> listaPrefabsMateriales;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
