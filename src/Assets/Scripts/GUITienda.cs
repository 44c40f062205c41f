/*
 * Runs the shop screen. At start it localizes the labels, sizes the explanation text for the
 * screen type, and hides offers the player no longer needs: armor colors already enabled in the
 * saved data, and the no-ads item when the ad probability is zero. The purchase buttons play a
 * click and hand off to the AdministradorIAP singleton. The back button loads the title scene
 * through abrirEscena, which shows the loading panel and ignores any call after the first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUITienda : MonoBehaviour
{
	public GameObject goQuitarAnuncios;
	public GameObject goColorBlanco;
	public GameObject goColorNegro;
	public Text lblTienda;
	public Text lblQuitarAnuncios;
	public Text lblArmaduraBlanca;
	public Text lblArmaduraNegra;
	public Text lblTextoExplicacion;
	public PanelLoading panelLoading;
	private bool cargandoNivel;
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;
	private AdministradorDatos administradorDatos;
	private AdministradorDatosOnline administradorDatosOnline;

	// Use this for initialization
	void Start ()
	{
		this.administradorBusquedas = (GameObject.Find ("AdministradorBusquedas")).GetComponent<AdministradorBusquedas>();
		this.administradorSonidos = (this.administradorBusquedas.getAdministradorSonidos ()).GetComponent<AdministradorSonidos>();
		this.administradorDatos = (this.administradorBusquedas.getAdministradorDatos ()).GetComponent<AdministradorDatos>();
		this.administradorDatosOnline = (this.administradorBusquedas.getAdministradorDatosOnline ()).GetComponent<AdministradorDatosOnline>();


		this.lblTienda.text = AdministradorStrings.instancia.estructLenguaje.shop;
		this.lblQuitarAnuncios.text = AdministradorStrings.instancia.estructLenguaje.noAds;
		this.lblArmaduraBlanca.text = AdministradorStrings.instancia.estructLenguaje.whiteArmor;
		this.lblArmaduraNegra.text = AdministradorStrings.instancia.estructLenguaje.blackArmor;
		this.lblTextoExplicacion.text = AdministradorStrings.instancia.estructLenguaje.youAreSupporting;

		this.ajustarTexto ();

		EstructDatosApp datosApp = this.administradorDatos.getDatos ();
		if (datosApp.colorBlancoHabilitado == true) {
			this.goColorBlanco.SetActive (false);
		}

		if (datosApp.colorNegroHabilitado == true) {
			this.goColorNegro.SetActive (false);
		}

		// Only an exact 0 hides the no-ads offer; any other value, such as the 0.4 default in
		// DatosPartida, keeps it visible.
		if (DatosPartida.instancia.probabilidadMuestraAnuncio == 0f) {
			this.goQuitarAnuncios.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void btnComprarQuitarAnuncios_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn ();

		// The purchase is only started here, and nothing in this class reacts to its result.
		AdministradorIAP iapInstancia = AdministradorIAP.instancia;
		iapInstancia.comprarQuitarAnuncios ();
	}

	public void btnComprarTrajeBlanco_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn ();

		AdministradorIAP iapInstancia = AdministradorIAP.instancia;
		iapInstancia.comprarJugadorBlanco ();
	}

	public void btnComprarTrajeNegro_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn ();

		AdministradorIAP iapInstancia = AdministradorIAP.instancia;
		iapInstancia.comprarJugadorNegro ();
	}

	public void btnVolver_Click()
	{
		// The coroutine is started by name, so the string has to match abrirEscena exactly.
		this.StartCoroutine ("abrirEscena", Escenas.titulo);
	}

	/// <summary>
	/// Ajusta el tamaño del texto de explicación de la tienda 
	/// </summary>
	public void ajustarTexto()
	{
		print ("bany");
		// Font sizes are XL 50, L 42, M 26 and S 20; any other value leaves the size set in the
		// scene.
		TipoPantalla tipoPantalla = GUIAdaptadorResolucion.getTipoPantalla(1);

		switch (tipoPantalla)
		{
		case TipoPantalla.XL:
			this.lblTextoExplicacion.fontSize = 50;

			break;
		case TipoPantalla.L:
			this.lblTextoExplicacion.fontSize = 42;

			break;
		case TipoPantalla.M:
			this.lblTextoExplicacion.fontSize = 26;

			break;
		case TipoPantalla.S:
			this.lblTextoExplicacion.fontSize = 20;

			break;
		}
	}

	/// <summary>
	/// Se dejó configurado para mostrar la escena de carga
	/// </summary>
	/// <returns>The escena.</returns>
	/// <param name="nombreEscena">Nombre escena.</param>
	IEnumerator abrirEscena(string nombreEscena)
	{
		// cargandoNivel is set and never cleared here, so every call after the first does nothing,
		// and repeated taps cannot start a second load.
		if (cargandoNivel == false)
		{
			// cargando nivel.
			cargandoNivel = true;
			
			// muestra panel "Loading".
			if (this.panelLoading != null)
			{
				this.panelLoading.mostrar ();
			}
			
			this.administradorSonidos.playSonidoGUIBtn ();
			
			// Pequeño delay "cosmético" ;).
			yield return new WaitForSeconds (0f);
			
			// Abre la escena.
			if (nombreEscena != "quit")
			{
				SceneManager.LoadScene (nombreEscena);
			}
			else
			{
				Application.Quit();
				Debug.Log ("Have Quit");
			}
		}
	}
}
