/*
 * On Start, spawns one randomly chosen prefab from listaPrefabs at this spot with a chance of
 * probabilidadInstanciar percent, and parents it here.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceHolderLista : MonoBehaviour {
    // Atributos Públicos
    public List<GameObject> listaPrefabs;
    public int probabilidadInstanciar = 100;
    
    // Use this for initialization
    void Start () {
        // Draws from 1 to 100 inclusive. With 30, draws 1 to 30 spawn, a 30% chance; 100 or more
        // always spawns, and 0 or less never does.
        int probabilidad = Random.Range(1, 101);
        if (probabilidad <= probabilidadInstanciar) {
            if (listaPrefabs.Count > 0) {
                int indice = Random.Range(0, listaPrefabs.Count);
                instanciarObjeto(indice);
            }            
        }        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void instanciarObjeto(int indice) {
        GameObject go = Instantiate(listaPrefabs[indice], transform.position, transform.rotation);
        go.transform.parent = this.gameObject.transform;
    }
}
