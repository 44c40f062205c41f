/*
 * Trigger that, when a human competitor passes through, waits three seconds and then refills every
 * listed ContenedorSegmentos with a new random segment. AI competitors do not set it off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecargarSegmentos : MonoBehaviour {
    // Atributos Públicos
    public List<ContenedorSegmentos> listaContenedorSegmentos;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider colisionador) {
        Competidor competidor = colisionador.GetComponent<Competidor>();
        if (competidor != null) {
            if (competidor.esHumano()) {
                // Each human entry starts its own coroutine, so two entries within the wait cause
                // two reloads.
                StartCoroutine(recargarSegmentosTemporizado());
            }
        }
    }

    IEnumerator recargarSegmentosTemporizado() {
        yield return new WaitForSeconds(3);

        for (int i = 0; i < listaContenedorSegmentos.Count; i++) {
            listaContenedorSegmentos[i].recargarSegmento();
        }
    }
}
