/*
 * Runs the event signup form: GUIEventosPrivados sets idEvento, calls mostrarCamposSolicitados
 * with the event's comma list of required fields to reveal matching panels, then mostrarFormulario
 * to open the form prefilled from saved app data. Completing it writes every field back to the
 * local data, appends the event code to the comma-separated eventosInscrito list if absent, and
 * sends the data to the online manager. The flag passed to mostrarFormulario decides whether
 * completion then loads character selection. verificarSiEstaEnListaDeEventosInscritos is shared
 * with GUIEventosPrivados to decide whether a player must sign up before playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GUIInscripcionEvento : MonoBehaviour {

	/// <summary>
	/// Must be set before the completion button runs, because that code records this code as signed
	/// up; starts empty.
	/// </summary>
	public string idEvento = string.Empty;

	public GameObject panelInscripcion;
	public GameObject panelNombre;
	public GameObject panelApellido;
	public GameObject panelEdad;
	public GameObject panelGenero;
	public GameObject panelEstablecimiento;
	public GameObject panelGrado;
	public GameObject panelSeccion;
	public GameObject panelCarnet;
	public GameObject panelClave;
	public GameObject panelInformacionContacto;
	public GameObject panelTelefono;
	public GameObject panelCorreo;
	public GameObject panelEstado;
	public GameObject panelDepartamento;

	public InputField inputNombre;
	public InputField inputApellido;
	public InputField inputEdad;
	public Slider sliderGenero;
	public InputField inputEstablecimiento;
	public InputField inputGrado;
	public InputField inputSeccion;
	public InputField inputCarnet;
	public InputField inputClave;
	public InputField inputTelefono;
	public InputField inputCorreo;
	public InputField inputEstado;
	public InputField inputDepartamento;

	public Text lblNombre;
	public Text lblApellido;
	public Text lblEdad;
	public Text lblGenero;
	public Text lblEstablecimiento;
	public Text lblGrado;
	public Text lblSeccion;
	public Text lblCarnet;
	public Text lblClave;
	public Text lblTelefono;
	public Text lblCorreo;
	public Text lblEstado;
	public Text lblDepartamento;
	public Text lblInscripcion;
	public Text lblCompletaLaInformacion;
	public Text lblDatosDeContacto;
	public Text lblContactoSiFinalista;
	public Text lblInscribirme;

	/// <summary>
	/// Stored by mostrarFormulario; true makes completing the form also load character selection.
	/// </summary>
	private bool jugarAlFinalizarInscripcion;

	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;
	private AdministradorDatos administradorDatos;
	private AdministradorDatosOnline administradorDatosOnline;

	public PanelLoading panelLoading;
	private bool cargandoNivel;

	void Start () {
		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();
		administradorDatos = administradorBusquedas.getAdministradorDatos ().GetComponent<AdministradorDatos> ();
		administradorDatosOnline = administradorBusquedas.getAdministradorDatosOnline ().GetComponent<AdministradorDatosOnline> ();

		lblNombre.text = AdministradorStrings.instancia.estructLenguaje.name;
		lblApellido.text = AdministradorStrings.instancia.estructLenguaje.lastName;
		lblEdad.text = AdministradorStrings.instancia.estructLenguaje.age;
		lblGenero.text = AdministradorStrings.instancia.estructLenguaje.gender;
		lblEstablecimiento.text = AdministradorStrings.instancia.estructLenguaje.school;
		lblGrado.text = AdministradorStrings.instancia.estructLenguaje.schoolGrade;
		lblSeccion.text = AdministradorStrings.instancia.estructLenguaje.section;
		lblCarnet.text = AdministradorStrings.instancia.estructLenguaje.schoolCard;
		lblClave.text = AdministradorStrings.instancia.estructLenguaje.studentKey;
		lblTelefono.text = AdministradorStrings.instancia.estructLenguaje.phoneNumber;
		lblCorreo.text = AdministradorStrings.instancia.estructLenguaje.email;
		lblEstado.text = AdministradorStrings.instancia.estructLenguaje.state;
		lblDepartamento.text = AdministradorStrings.instancia.estructLenguaje.department;

		lblInscripcion.text = AdministradorStrings.instancia.estructLenguaje.registration;
		lblCompletaLaInformacion.text = AdministradorStrings.instancia.estructLenguaje.completeInformation;
		lblDatosDeContacto.text = AdministradorStrings.instancia.estructLenguaje.contactInformation;
		lblContactoSiFinalista.text = AdministradorStrings.instancia.estructLenguaje.contactIfWinner;
		lblInscribirme.text = AdministradorStrings.instancia.estructLenguaje.signMeUp;
	}

	void Update () {
		
	}

	/// <summary>
	/// All panels are hidden first so fields from a previous event do not linger; each
	/// comma-separated name is then matched exactly, case-sensitively and untrimmed, e.g.
	/// "nombre,correo" shows name, contact header and email, while "nombre, correo" shows only
	/// name; unknown names are ignored.
	/// </summary>
	public void mostrarCamposSolicitados (string datosRequeridosInscripcion) {
		
		panelNombre.SetActive (false);
		panelApellido.SetActive (false);
		panelEdad.SetActive (false);
		panelGenero.SetActive (false);
		panelEstablecimiento.SetActive (false);
		panelGrado.SetActive (false);
		panelSeccion.SetActive (false);
		panelCarnet.SetActive (false);
		panelClave.SetActive (false);
		panelInformacionContacto.SetActive (false);
		panelTelefono.SetActive (false);
		panelCorreo.SetActive (false);
		panelEstado.SetActive (false);
		panelDepartamento.SetActive (false);

		string[] campos = datosRequeridosInscripcion.Split (',');

		foreach (string campo in campos) {
			switch (campo) {

			case "nombre":
				panelNombre.SetActive (true);
				break;
			case "apellido":
				panelApellido.SetActive (true);
				break;
			case "edad":
				panelEdad.SetActive (true);
				break;
			case "genero":
				panelGenero.SetActive (true);
				break;
			case "establecimiento":
				panelEstablecimiento.SetActive (true);
				break;
			case "grado":
				panelGrado.SetActive (true);
				break;
			case "seccion":
				panelSeccion.SetActive (true);
				break;
			case "carnet":
				panelCarnet.SetActive (true);
				break;
			case "clave":
				panelClave.SetActive (true);
				break;
			case "telefono":
				// Phone and email each reveal the shared contact section header as well as their
				// own field.
				panelInformacionContacto.SetActive (true);
				panelTelefono.SetActive (true);
				break;
			case "correo":
				panelInformacionContacto.SetActive (true);
				panelCorreo.SetActive (true);
				break;
			case "estado":
				panelEstado.SetActive (true);
				break;
			case "departamento":
				panelDepartamento.SetActive (true);
				break;

			default:
				break;
			}
		}
	}

	public void mostrarFormulario(bool jugarAlFinalizarInscripcion) {

		this.jugarAlFinalizarInscripcion = jugarAlFinalizarInscripcion;
		panelInscripcion.SetActive (true);

		EstructDatosApp ed = administradorDatos.getDatos ();

		inputNombre.text = ed.iNombre;
		inputApellido.text = ed.iApellido;
		inputEdad.text = ed.iEdad;
		// Only an exact "F" selects the female position 0; any other stored value, including
		// empty, shows position 1.
		if(ed.iGenero == "F")
			sliderGenero.value = 0;
		else
			sliderGenero.value = 1;
		inputEstablecimiento.text = ed.iEstablecimiento;
		inputGrado.text = ed.iGrado;
		inputSeccion.text = ed.iSeccion;
		inputCarnet.text = ed.iCarnet;
		inputClave.text = ed.iClave;
		inputTelefono.text = ed.iTelefono;
		inputCorreo.text = ed.iCorreo;
		inputEstado.text = ed.iEstado;
		inputDepartamento.text = ed.iDepartamento;

	}

	public void btnGeneroFemenino_Click() {
		sliderGenero.value = 0;
	}

	public void btnGeneroMasculino_Click() {
		sliderGenero.value = 1;
	}

	public void btnCompletarInscripcion_Click() {

		administradorSonidos.playSonidoGUIBtn ();

		panelInscripcion.SetActive (false);

		//Almacenar en local
		EstructDatosApp ed = administradorDatos.getDatos ();

		ed.iNombre = inputNombre.text;
		ed.iApellido = inputApellido.text;
		ed.iEdad = inputEdad.text;
		// Gender is stored only when its panel is visible; otherwise it is saved as empty,
		// replacing any earlier choice.
		ed.iGenero = string.Empty;
		if (panelGenero.activeSelf) {
			// Slider value 0 means F and anything else M, the same mapping mostrarFormulario reads
			// back.
			if(sliderGenero.value == 0)
				ed.iGenero = "F";
			else
				ed.iGenero = "M";
		}
		ed.iEstablecimiento = inputEstablecimiento.text;
		ed.iGrado = inputGrado.text;
		ed.iSeccion = inputSeccion.text;
		ed.iCarnet = inputCarnet.text;
		ed.iClave = inputClave.text;
		ed.iTelefono = inputTelefono.text;
		ed.iCorreo = inputCorreo.text;
		ed.iEstado = inputEstado.text;
		ed.iDepartamento = inputDepartamento.text;

		// Appends idEvento only if absent, keeping the list free of duplicates; the first entry
		// goes in without a leading comma, e.g. "" becomes "E1", then "E1,E2".
		if (!verificarSiEstaEnListaDeEventosInscritos(idEvento, ed.eventosInscrito)) {
			if (ed.eventosInscrito == string.Empty) {
				ed.eventosInscrito = idEvento;
			} else {
				ed.eventosInscrito = ed.eventosInscrito + "," + idEvento;	
			}
		}

		// The local save happens before the online update, which receives the same struct.
		administradorDatos.setDatos (ed);

		//Almacenar en la base de datos
		administradorDatosOnline.actualizarInstalacionConfiguracion(ed);

		if (jugarAlFinalizarInscripcion) {
			print ("14");
			StartCoroutine ("abrirEscena", Escenas.seleccionPersonaje);
		}
	}

	/// <summary>
	/// Compares idEvento exactly and case-sensitively against each comma-separated code with no
	/// trimming, e.g. "E2" is found in "E1,E2" but not in "E1, E2".
	/// </summary>
	public bool verificarSiEstaEnListaDeEventosInscritos(string idEvento, string eventosInscrito) {

		bool inscrito = false;

		string[] codigos = eventosInscrito.Split (',');

		for (int i = 0; i < codigos.Length; i++) {
			if (idEvento == codigos [i]) {
				inscrito = true;
				break;
			}

		}

		return inscrito;
	}

	//Abrir nivel
	private IEnumerator abrirEscena(string nombreEscena) {
		// Only the first call proceeds; the zero-second wait lets the loading panel and sound
		// start before the scene loads, and "quit" exits instead.
		if (!cargandoNivel) {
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
