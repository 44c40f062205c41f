/*
 * Sets up the end-of-match menu: tutorial runs show only a continue button, all other match types
 * show exit and retry. Each button starts abrirEscena with a target scene, and that coroutine
 * first lets the ad manager decide on an ad, then shows loading and loads the scene once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIMenuVictoriaDerrota : MonoBehaviour {

	public PanelLoading panelLoading;

	public GameObject btnSalir;
	public GameObject btnReiniciar;
	public GameObject btnContinuar;

	public Text lblSalir;
	public Text lblReiniciar;
	public Text lblContinuar;

	private bool cargandoNivel;

	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;

	void Start () {

		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();

		if (DatosPartida.instancia.tipoPartida == ETipoPartida.tutorial) {
			btnSalir.SetActive (false);
			btnReiniciar.SetActive (false);
			btnContinuar.SetActive (true);
		} else {
			btnSalir.SetActive (true);
			btnReiniciar.SetActive (true);
			btnContinuar.SetActive (false);
		}

		lblSalir.text = AdministradorStrings.instancia.estructLenguaje.backToMenu;
		lblReiniciar.text = AdministradorStrings.instancia.estructLenguaje.retry;
		lblContinuar.text = AdministradorStrings.instancia.estructLenguaje.continueGame;
	}

	void Update () {
		
	}

	public void btnMenu_Click() {

		// Progressive matches return to level selection; all other types go back to the title
		// scene.
		if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo) {
			StartCoroutine ("abrirEscena", Escenas.seleccionNivel);
		} else {
			StartCoroutine ("abrirEscena", Escenas.titulo);
		}
	}

	public void btnReinicar_Click() {
		// Reloads the currently loaded scene by name, restarting the match.
		StartCoroutine ("abrirEscena", Application.loadedLevelName);
	}

	public void btnSiguiente_Click() {
		StartCoroutine ("abrirEscena", Escenas.titulo);
	}

	//Abrir nivel
	private IEnumerator abrirEscena(string nombreEscena) {
		// The ad check sits inside the guard, so repeated clicks trigger it only once.
		if (!cargandoNivel) {

			AdministradorAnuncios.instancia.evaluarMostrarAnuncio ();

			cargandoNivel = true;

			if (panelLoading != null) {
				panelLoading.mostrar ();
			}

			administradorSonidos.playSonidoGUIBtn ();

			yield return new WaitForSeconds (0.0f);

			//Abrir nivel
			if (nombreEscena != "quit") {
				UnityEngine.SceneManagement.SceneManager.LoadScene (nombreEscena);
			} else {
				Application.Quit ();
				Debug.Log ("Have Quit");
			}
		}	
	}	
}
