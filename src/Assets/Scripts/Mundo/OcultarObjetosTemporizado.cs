using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OcultarObjetosTemporizado : MonoBehaviour {
    // Atributos públicos
    public List<GameObject> listaObjetos;
    public float tiempo = 10f;

    // Use this for initialization
    void Start () {
        StartCoroutine(ocultarObjetosTemporizado());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Hides every listed object once, tiempo seconds after Start (default 10). Nothing here shows
    /// them again.
    /// </summary>
    IEnumerator ocultarObjetosTemporizado() {
        yield return new WaitForSeconds(tiempo);

        for (int i = 0; i < listaObjetos.Count; i++) {
            listaObjetos[i].SetActive(false);
        }        
    }
}
