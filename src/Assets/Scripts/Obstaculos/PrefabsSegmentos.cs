using System.Collections.Generic;
using UnityEngine;

public class PrefabsSegmentos : MonoBehaviour {
    // Atributos Públicos
    public List<GameObject> listaPrefabsSegmentos;
    /// <summary>
    /// Number of leading entries used for the first segment of containers 2 and 3.
    /// </summary>
    public int limiteSegmentosFacil = 2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
