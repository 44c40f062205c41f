/*
 * Animates a colour back and forth between two values on a list of UI objects. iTween's ValueTo
 * runs in a ping-pong loop and calls actualizar, which applies the colour to every Image and Text
 * found on each object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimarColorUI : MonoBehaviour {

    public List<GameObject> listaControlesUI;
    public Color colorInicial;
    public Color colorFinal;
    public float tiempo;

    public bool autoIniciar = true;

    private void Start () {
        if (autoIniciar) {
            iniciarAnimacion();
        }
    }

    public void iniciarAnimacion() {
        // tiempo is the length of one leg of the loop; iTween calls actualizar by name with the
        // interpolated Color.
        iTween.ValueTo(gameObject, iTween.Hash("from", colorInicial, "to", colorFinal, "time", tiempo,
            "loopType", iTween.LoopType.pingPong,
            "onupdate", "actualizar"
            ));
    }

    private void Update () {
		
	}

    public void actualizar(Color color) {
        for (int i = 0; i < listaControlesUI.Count; i++) {
            Image imagen = listaControlesUI[i].GetComponent<Image>();
            if (imagen != null) {
                imagen.color = color;
            }

            Text texto = listaControlesUI[i].GetComponent<Text>();
            if (texto != null) {
                texto.color = color;
            }
        }
    }

    public void finalizar() {

    }
}
