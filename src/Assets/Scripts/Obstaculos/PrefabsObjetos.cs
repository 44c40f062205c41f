using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PlaceHolderObjeto indexes this list by ETipoObjeto value, so order matters.
/// </summary>
public class PrefabsObjetos : MonoBehaviour {
    // Atributos públicos
    public List<GameObject> listaPrefabs;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
