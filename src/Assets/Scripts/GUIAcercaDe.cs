/*
 * Runs the About panel. At start it fills the labels with the player's public id, a version string
 * and localized credit captions. Each button handler plays a click sound, then shows or hides the
 * panel or opens the Facebook, Twitter or web address held in SitiosWeb.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIAcercaDe : MonoBehaviour {
	
	public GameObject panelAcercaDe;
	public Text lblVersion;
	public Text lblProducidoPor;
	public Text lblMusicaPor;
	public Text lblMusicaPorValor;
	public Text lblIdPublico;

	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;
	private AdministradorDatos administradorDatos;
	
	// Use this for initialization
	void Start ()
	{
		this.administradorBusquedas = (GameObject.Find ("AdministradorBusquedas")).GetComponent<AdministradorBusquedas>();
		this.administradorSonidos = (this.administradorBusquedas.getAdministradorSonidos ()).GetComponent<AdministradorSonidos>();
		this.administradorDatos = (this.administradorBusquedas.getAdministradorDatos ()).GetComponent<AdministradorDatos>();

		this.lblIdPublico.text = this.administradorDatos.getDatos ().idPublico;

		string version = string.Empty;

		// Test and beta builds show a fixed word instead of a number; any other version type shows
		// versionProduccion, whereas DatosApp.getVersion returns the string for each type.
		if (DatosApp.instancia.tipoVersion == ETipoVersion.pruebas)
		{
			version = "Test";
		}
		else if(DatosApp.instancia.tipoVersion == ETipoVersion.beta)
		{
			version = "Beta";
		}
		else
		{
			version = DatosApp.instancia.versionProduccion;
		}

		this.lblVersion.text = AdministradorStrings.instancia.estructLenguaje.version + " " + version;

		this.lblProducidoPor.text = AdministradorStrings.instancia.estructLenguaje.producedBy;
		this.lblMusicaPor.text = AdministradorStrings.instancia.estructLenguaje.musicBy;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void btnAcercaDe_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn2 ();
		
		this.panelAcercaDe.SetActive (true);
	}
	
	public void btnCerrarAcercaDe_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn2 ();
		
		this.panelAcercaDe.SetActive (false);
	}

	public void btnFacebook_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn2 ();
		
		// The coroutine is started by name, so the string has to match the method abrirURL
		// exactly.
		this.StartCoroutine("abrirURL", SitiosWeb.facebook);
	}

	public void btnTwitter_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn2 ();
		
		this.StartCoroutine("abrirURL", SitiosWeb.twitter);
	}
	
	public void btnWeb_Click()
	{
		this.administradorSonidos.playSonidoGUIBtn2 ();
		
		this.StartCoroutine("abrirURL", SitiosWeb.garrator);
	}
	
	private IEnumerator abrirURL(string url)
	{
		this.administradorSonidos.playSonidoGUIBtn ();

		// A second click sound starts first, and this 0.35 s wait gives it time to be heard before
		// Application.OpenURL hands off to the external page.
		yield return new WaitForSeconds(0.35f);
		
		Application.OpenURL (url);
	}

}
