using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>Globo de diálogo de la escena: muestra un mensaje por unos segundos, con el color pedido y en la ubicación de su tipo.</summary>
public class Dialogo : MonoBehaviour {
	public GameObject panelMensaje;//se asigna en el inspector, es el globo que se muestra y se oculta
	public Text lblMensaje;
	public Image imgFondo;
	public List<Color> listaColores;//un color por cada EColorDialogo
	public List<Vector2> listaPosiciones;//una posición por cada ETipoDialogo

	private AdministradorSonidos administradorSonidos;
	private float tiempoRestante;

	// Update is called once per frame
	void Update () {
		if (panelMensaje.activeSelf) {
			tiempoRestante -= Time.deltaTime;
			if (tiempoRestante <= 0) {
				ocultar ();
			}
		}
	}

	public void mostrarPorTiempo(string mensaje, ETipoDialogo tipoDialogo, float segundos, EColorDialogo color, ETipoAccionBtnDialogo tipoAccion = ETipoAccionBtnDialogo.Ninguno, bool mostrarBoton = false){
		if (administradorSonidos == null) {
			administradorSonidos = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ().getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();
		}
		panelMensaje.SetActive (true);
		panelMensaje.GetComponent<RectTransform> ().anchoredPosition = listaPosiciones [(int)tipoDialogo];
		imgFondo.color = listaColores [(int)color];
		lblMensaje.text = mensaje;
		tiempoRestante = segundos;
		administradorSonidos.playSonidoDialogo ();
	}

	public void ocultar(){
		panelMensaje.SetActive (false);
	}
}
