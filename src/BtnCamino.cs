/*
 * Drives a path button's look: bloquear and habilitar swap between showing the icon and the text,
 * and mostrarNuevo toggles a label whose text is set once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnCamino : MonoBehaviour {

    public Image icono;
    public Text texto;
    public Text lblNuevo;


	// Use this for initialization
	void Start () {
        lblNuevo.text = AdministradorStrings.instancia.estructLenguaje.new1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Icon and text are toggled in opposite directions, so after either call only one of them is
    /// visible.
    /// </summary>
    public void bloquear() {

        this.icono.gameObject.SetActive(true);
        this.texto.gameObject.SetActive(false); 
    
    }

    public void habilitar() {

        this.icono.gameObject.SetActive(false);
        this.texto.gameObject.SetActive(true);

    }

    public void mostrarNuevo(bool mostrar) {
        if (mostrar) {
            lblNuevo.gameObject.SetActive(true);
        } else {
            lblNuevo.gameObject.SetActive(false);
        }
    }
}
