/*
 * Drives the private-events screen: a PIN typed by the player is sent to the online data manager,
 * and Update then polls each frame until that data has loaded and DatosPartida's eventoPatrocinado
 * flag is set, then fills one pooled panel per returned event. Separately, Update keeps retrying
 * banner images until the shown panels report them applied. The flags datosAsignados and
 * imagenesAsignadas are cleared by the verify button and set by the fill steps, so each new PIN
 * restarts both loops. Buttons inside a panel find their event by the panel's own index, which
 * doubles as the list position. Playing an event copies its settings into DatosPartida and either
 * opens the signup form or loads character selection, while a PIN that yields events is stored and
 * one that yields none is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUIEventosPrivados : MonoBehaviour {

	public GameObject contenedorPanelesEventos;
	public Text lblDescripcionEventosPrivados;
	public Text lblNoSeEncontraronEventos;
	public InputField inputPin;
	public Text txtPin;
	public CargarImagenesPatrocinadores cargarImagenesPatrocinadores;
	public IconosDesafio iconosDesafio;

	public PanelLoading panelLoading;
	/// <summary>
	/// Set once a scene load starts so further clicks while the coroutine runs start no second
	/// load; nothing in this class resets it.
	/// </summary>
	private bool cargandoNivel;

	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;
	private AdministradorDatosOnline administradorDatosOnline;
	private AdministradorDatos administradorDatos;

	/// <summary>
	/// False while a fill is pending; Update keeps calling asignarDatosEventos until it receives a
	/// non-null event struct.
	/// </summary>
	private bool datosAsignados;
	/// <summary>
	/// False until the image pass reports every shown panel's banner applied; each PIN check clears
	/// it again.
	/// </summary>
	private bool imagenesAsignadas;

	public GUIInscripcionEvento guiInscripcionEvento;
	/// <summary>
	/// Indexed by each panel's getIndice value, not by child order, so slot i lines up with event i
	/// of the downloaded list.
	/// </summary>
	public PanelEventoPatrocinado[] arrPanelEventoPatrocinado;

	private void Start() {

		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();
		administradorDatosOnline = administradorBusquedas.getAdministradorDatosOnline ().GetComponent<AdministradorDatosOnline> ();
		administradorDatos = administradorBusquedas.getAdministradorDatos ().GetComponent<AdministradorDatos> ();

		// Must run before any fill, since asignarDatosEventos and the button handlers index into
		// the array built here.
		inicializarPaneles ();

		lblDescripcionEventosPrivados.text = AdministradorStrings.instancia.estructLenguaje.privateEventsDescription;
		lblNoSeEncontraronEventos.text = AdministradorStrings.instancia.estructLenguaje.noEventFound;

		EstructDatosApp ed = administradorDatos.getDatos ();
		// Prefills the last PIN that returned events, or empty after one that returned none.
		inputPin.text = ed.ultimoPin;
	}

	private void inicializarPaneles() {
		// The indices from getIndice are expected to cover 0 to childCount-1 once each, e.g. three
		// children reporting 2, 0 and 1 fill all three slots.
		arrPanelEventoPatrocinado = new PanelEventoPatrocinado[contenedorPanelesEventos.transform.childCount];

		for (int i=0; i< contenedorPanelesEventos.transform.childCount; i++) {
			PanelEventoPatrocinado pep = contenedorPanelesEventos.transform.GetChild(i).GetComponent<PanelEventoPatrocinado>();	
			int indice = pep.getIndice ();
			arrPanelEventoPatrocinado [indice] = pep;
		}

		// Every panel is reset and hidden; asignarDatosEventos reactivates only as many as there
		// are events.
		for(int i=0; i<arrPanelEventoPatrocinado.Length; i++) {
			arrPanelEventoPatrocinado [i].reiniciar ();
			arrPanelEventoPatrocinado [i].gameObject.SetActive (false);
		}

	}

	private void Update() {
		if (!datosAsignados) {
			// Both conditions must hold before filling; until then this check repeats every frame.
			if (administradorDatosOnline.datosEventosPrivadosCargados && DatosPartida.instancia.eventoPatrocinado) {
				asignarDatosEventos ();
			}
		}
			
		// Runs every frame until the image pass reports success, independently of whether the text
		// fill has happened yet.
		if(!imagenesAsignadas)
			asignarImagenesEventos ();
	}

	public void btnVerificarPin_Click() {

		administradorSonidos.playSonidoGUIBtn2 ();

		string pin = txtPin.text;

		// An empty PIN does nothing; otherwise panels are hidden, a new request starts and both
		// flags drop so Update refills once the new data is marked loaded.
		if (pin != string.Empty) {
			inicializarPaneles ();
			administradorDatosOnline.obtenerDatosEventosPrivados (pin);

			cargarImagenesPatrocinadores.reiniciarCargarEventosPrivados ();

			datosAsignados = false;
			imagenesAsignadas = false;
		}
	}

	/// <summary>
	/// A null struct leaves datosAsignados false so Update retries next frame; any non-null struct
	/// ends the polling, with or without events.
	/// </summary>
	private void asignarDatosEventos() {
		EstructEventos eventos = administradorDatosOnline.getEstructEventosPrivados ();

		if (eventos != null) {
			if (eventos.listaEventosPatrocinados != null && eventos.listaEventosPatrocinados.Count > 0) {

				datosAsignados = true;

				lblNoSeEncontraronEventos.gameObject.SetActive (false);

				for (int i = 0; i < eventos.listaEventosPatrocinados.Count; i++) {

					// Events beyond the number of panels are skipped, though the container is
					// still sized for the full event count below.
					if (i < arrPanelEventoPatrocinado.Length) {
						arrPanelEventoPatrocinado [i].gameObject.SetActive (true);

						EstructEvento eevento = eventos.listaEventosPatrocinados [i];
						arrPanelEventoPatrocinado [i].lblNombre.text = eevento.nombreEvento;
						arrPanelEventoPatrocinado [i].lblPatrocinador.text = eevento.nombrePatrocinador;
						arrPanelEventoPatrocinado [i].lblDescripcion.text = eevento.descripcionEvento;
						arrPanelEventoPatrocinado [i].lblDescripcionURL.text = eevento.descripcionURL;
						arrPanelEventoPatrocinado [i].lblTiempo.text = darFormatoTiempo (eevento.tiempoActual);
						// The sponsor color arrives as a dash-separated string and is converted by
						// obtenerColor.
						arrPanelEventoPatrocinado [i].asignarColorFondoImagen (obtenerColor (eevento.colorPatrocinador1));
						arrPanelEventoPatrocinado [i].evaluarTiempo (eevento.tiempoActual);

						asignarIconoTipoObjetivo (eevento, i);

						// The info button is shown only for a non-empty URL, the same check
						// btnInformacionEventoPrivado makes before opening it.
						if (eevento.urlInformacionEvento != null && eevento.urlInformacionEvento != string.Empty) {
							arrPanelEventoPatrocinado [i].btnInformacionEvento.SetActive (true);
						} else {
							arrPanelEventoPatrocinado [i].btnInformacionEvento.SetActive (false);
						}

						// The signup button appears only when the event lists required fields;
						// that same string later decides which form fields GUIInscripcionEvento
						// shows.
						if (eevento.datosRequeridosInscripcion != null && eevento.datosRequeridosInscripcion != string.Empty) {
							arrPanelEventoPatrocinado [i].btnInscripcionEvento.SetActive (true);
						} else {
							arrPanelEventoPatrocinado [i].btnInscripcionEvento.SetActive (false);
						}

					}
				}

				ajustarContenedorPaneles (eventos.listaEventosPatrocinados.Count);

				//Guardar Pin Proporcionado
				EstructDatosApp ed = administradorDatos.getDatos ();
				// The PIN is read from the displayed Text at fill time and stored so Start can
				// prefill it next time.
				ed.ultimoPin = txtPin.text;
				administradorDatos.setDatos (ed);

				Debug.Log ("Guardar Pin");

			} else {
				// No events: polling still stops, the empty-result label shows, and the stored PIN
				// is cleared so Start no longer prefills it.
				datosAsignados = true;
				lblNoSeEncontraronEventos.gameObject.SetActive (true);
				//Borar Pin Proporcionado
				EstructDatosApp ed = administradorDatos.getDatos ();
				ed.ultimoPin = string.Empty;
				administradorDatos.setDatos (ed);
				Debug.Log ("Borrar Pin: "+ed.ultimoPin);
			}
		}
	}

	/// <summary>
	/// Maps mode and objective to a slot in both icon lists: race with position or no objective
	/// uses 0, time attack 1, race with golden coins 2, blue coins 3, black-white duel 4; any other
	/// combination sets no icon.
	/// </summary>
	private void asignarIconoTipoObjetivo(EstructEvento evento, int indicePanel) {

		if (evento.modoJuego == EModoJuego.carrera) {

			if (evento.tipoObjetivo == ETipoObjetivo.posicion || evento.tipoObjetivo == ETipoObjetivo.ninguno) {
				arrPanelEventoPatrocinado [indicePanel].setIcono (iconosDesafio.listaIconosTipoDesafio [0]);
				arrPanelEventoPatrocinado [indicePanel].setColorIcono (iconosDesafio.listaColoresTipoDesafio [0]);
			} else if (evento.tipoObjetivo == ETipoObjetivo.monedasDoradas) {
				arrPanelEventoPatrocinado [indicePanel].setIcono (iconosDesafio.listaIconosTipoDesafio [2]);
				arrPanelEventoPatrocinado [indicePanel].setColorIcono (iconosDesafio.listaColoresTipoDesafio [2]);
			} else if (evento.tipoObjetivo == ETipoObjetivo.monedasAzules) {
				arrPanelEventoPatrocinado [indicePanel].setIcono (iconosDesafio.listaIconosTipoDesafio [3]);
				arrPanelEventoPatrocinado [indicePanel].setColorIcono (iconosDesafio.listaColoresTipoDesafio [3]);
			} else if (evento.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro) {
				arrPanelEventoPatrocinado [indicePanel].setIcono (iconosDesafio.listaIconosTipoDesafio [4]);
				arrPanelEventoPatrocinado [indicePanel].setColorIcono (iconosDesafio.listaColoresTipoDesafio [4]);
			}

		} else if (evento.modoJuego == EModoJuego.timeAttack) {
			arrPanelEventoPatrocinado [indicePanel].setIcono (iconosDesafio.listaIconosTipoDesafio [1]);
			arrPanelEventoPatrocinado [indicePanel].setColorIcono (iconosDesafio.listaColoresTipoDesafio [1]);
		}
	}

	/// <summary>
	/// Looks up each shown event's banner by event code in the shared ConjuntoImagenesCargadas
	/// cache; an unknown code counts as not yet assigned, while a known code whose texture is still
	/// null is passed over without changing the result.
	/// </summary>
	private void asignarImagenesEventos () {

		if (administradorDatosOnline.datosEventosPrivadosCargados) {

			EstructEventos eventos = administradorDatosOnline.getEstructEventosPrivados ();

			if (eventos != null) {
				if (eventos.listaEventosPatrocinados != null && eventos.listaEventosPatrocinados.Count > 0) {

					bool imagenAsignada = true;
					bool todasAsignadas = true;
					for (int i = 0; i < eventos.listaEventosPatrocinados.Count; i++) {
						if (i < arrPanelEventoPatrocinado.Length) {
							EstructEvento eevento = eventos.listaEventosPatrocinados [i];
							int indiceCodigoImagenBanner = ConjuntoImagenesCargadas.instancia.obtenerIndiceCodigo (eevento.codigo);
							if (indiceCodigoImagenBanner >= 0) {
								if (ConjuntoImagenesCargadas.instancia.listaImagenesCargadas [indiceCodigoImagenBanner].texturaBanner != null) {
									imagenAsignada = arrPanelEventoPatrocinado [i].asignarImagen (ConjuntoImagenesCargadas.instancia.listaImagenesCargadas [indiceCodigoImagenBanner].texturaBanner);
									arrPanelEventoPatrocinado [i].evaluarTiempo (eevento.tiempoActual);
									print (imagenAsignada);
									// Non-short-circuit AND keeps todasAsignadas false once any
									// panel reports a failed assignment.
									todasAsignadas = todasAsignadas & imagenAsignada;
								}
							} else {
								todasAsignadas = false;
							}
						}
					}
					// If every code is found but some textures are still null, this still becomes
					// true and polling stops; with no events at all it stays false and polling
					// continues.
					imagenesAsignadas = todasAsignadas;
				}
			}
		}
	}

	/// <summary>
	/// Below one day (86400 s) formats as h:mm:ss with unpadded hours, e.g. 3725.7 floors to 3725,
	/// giving 1 h, 2 min, 5 s and "1:02:05"; from one day up shows whole days, e.g. 200000 / 86400
	/// = 2.31 gives "2" plus the localized days word.
	/// </summary>
	private string darFormatoTiempo(float segundos) {
		string s = string.Empty;

		segundos = Mathf.Floor(segundos);

		if (segundos < 60 * 60 * 24) {
			float horas = Mathf.Floor (segundos / 60 / 60);
			segundos = segundos - (horas * 60 * 60);

			float minutos = Mathf.Floor (segundos / 60);
			segundos = segundos - (minutos * 60);

			s = horas.ToString () + ":" + minutos.ToString ("00") + ":" + segundos.ToString ("00");
		} else {
			s = Mathf.Floor (segundos / 60 / 60 / 24).ToString () + " " + AdministradorStrings.instancia.estructLenguaje.days;
		}

		return s;
	}

	public void btnIniciarInscripcion_Click() {
		// The clicked button's parent panel supplies the list index, relying on panel index
		// matching event position as set up in asignarDatosEventos.
		PanelEventoPatrocinado pep = EventSystem.current.currentSelectedGameObject.GetComponentInParent<PanelEventoPatrocinado> ();
		int indice = pep.getIndice ();

		EstructEventos eventos = administradorDatosOnline.getEstructEventosPrivados ();
		if (eventos != null) {
			if (eventos.listaEventosPatrocinados != null && eventos.listaEventosPatrocinados.Count > 0) {
				EstructEvento evento = eventos.listaEventosPatrocinados [indice];

				guiInscripcionEvento.idEvento = evento.codigo;
				guiInscripcionEvento.mostrarCamposSolicitados (evento.datosRequeridosInscripcion);
				// Passing false means completing the form only records the signup and does not
				// start the game.
				guiInscripcionEvento.mostrarFormulario (false);
			}
		}
	}

	public void btnJugarEventoPatrocinado() {

		PanelEventoPatrocinado pep = EventSystem.current.currentSelectedGameObject.GetComponentInParent<PanelEventoPatrocinado> ();
		int indice = pep.getIndice ();

		EstructEventos eventos = administradorDatosOnline.getEstructEventosPrivados ();
		if (eventos != null) {
			if (eventos.listaEventosPatrocinados != null && eventos.listaEventosPatrocinados.Count > 0) {

				EstructEvento evento = eventos.listaEventosPatrocinados [indice];

				guiInscripcionEvento.idEvento = evento.codigo;

				// Copies the event definition into the DatosPartida singleton; the three fixed
				// flags at the end are set the same way for every sponsored run.
				DatosPartida.instancia.eventoPatrocinado = true;
				DatosPartida.instancia.codigoEvento = evento.codigo;
				DatosPartida.instancia.urlImagenPatrocinador = evento.urlImagenPatrocinadorBanner;
				DatosPartida.instancia.colorPatrocinador1 = obtenerColor (evento.colorPatrocinador1);
				DatosPartida.instancia.colorPatrocinador2 = obtenerColor (evento.colorPatrocinador2);
				DatosPartida.instancia.nombrePatrocinador = evento.nombrePatrocinador;
				DatosPartida.instancia.nombreEvento = evento.nombreEvento;
				DatosPartida.instancia.descripcionEvento = evento.descripcionEvento;
				DatosPartida.instancia.modoJuego = evento.modoJuego;
				DatosPartida.instancia.tipoObjetivo = evento.tipoObjetivo;
				DatosPartida.instancia.objetivo = evento.objetivo;
				DatosPartida.instancia.codigoPista = evento.codigoPista;
				DatosPartida.instancia.codigoObjetos = evento.codigoObjetos;
				DatosPartida.instancia.totalVueltas = evento.totalVueltas;
				DatosPartida.instancia.dificultad = evento.dificultad;
				DatosPartida.instancia.incrementarDificultadSegunTiempo = evento.incrementarDificultadSegunTiempo;
				DatosPartida.instancia.segundosIncrementoDificultad = evento.segundosIncrementoDificultad;
				DatosPartida.instancia.utilizarJugadoresPC = evento.utilizarJugadoresPC;
				DatosPartida.instancia.suma = evento.suma;
				DatosPartida.instancia.resta = evento.resta;
				DatosPartida.instancia.multiplicacion = evento.multiplicacion;
				DatosPartida.instancia.division = evento.division;
				DatosPartida.instancia.listaCodigosDificultad = generarListaCodigosDificultad (evento.listaCodigosDificultad);
				DatosPartida.instancia.ocultarPista = true;
				DatosPartida.instancia.utilizarGamePad = false;
				DatosPartida.instancia.permitirConfiguracion = false;

				// With required fields and the event code not yet in the stored comma list, the
				// form opens with true so finishing it loads character selection; otherwise the
				// scene loads at once.
				if (evento.datosRequeridosInscripcion != null && evento.datosRequeridosInscripcion != string.Empty) {
					if (!guiInscripcionEvento.verificarSiEstaEnListaDeEventosInscritos (evento.codigo, administradorDatos.getDatos ().eventosInscrito)) {
						guiInscripcionEvento.mostrarCamposSolicitados (evento.datosRequeridosInscripcion);
						guiInscripcionEvento.mostrarFormulario (true);
					} else {
						StartCoroutine ("abrirEscena", Escenas.seleccionPersonaje);
					}
				} else {
					StartCoroutine ("abrirEscena", Escenas.seleccionPersonaje);
				}
			}
		}
	}

	//Abrir nivel
	private IEnumerator abrirEscena(string nombreEscena) {
		// The guard lets only the first call proceed; the zero-second wait puts the load on a
		// later frame, after the loading panel and button sound have been started. The name "quit"
		// exits the application instead of loading a scene.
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

	private Color obtenerColor(string strColor) {
		// Expects three dash-separated numbers parsed with invariant culture so a dot is always
		// the decimal mark, e.g. "1-0.5-0" gives Color(1, 0.5, 0) with alpha 1; fewer than three
		// parts or a non-number throws.
		string[] valoresColor = strColor.Split ('-');

		float[] fColor = new float[3];

		fColor [0] = float.Parse (valoresColor [0], System.Globalization.CultureInfo.InvariantCulture);
		fColor [1] = float.Parse (valoresColor [1], System.Globalization.CultureInfo.InvariantCulture);
		fColor [2] = float.Parse (valoresColor [2], System.Globalization.CultureInfo.InvariantCulture);

		return new Color (fColor [0], fColor [1], fColor [2]);
	}

	/// <summary>
	/// Sets only the container height: a per-panel height chosen by screen class (XL 700, L 600, M
	/// 500, S 400) plus layout spacing, times the count, e.g. M with spacing 20 and 3 events gives
	/// (500+20)*3 = 1560; any other screen class leaves the size unchanged.
	/// </summary>
	public void ajustarContenedorPaneles(int cantidadPaneles) {
		RectTransform rtContenedor = contenedorPanelesEventos.GetComponent<RectTransform> ();
		VerticalLayoutGroup vlContenedor = contenedorPanelesEventos.GetComponent<VerticalLayoutGroup> ();

		float spacing = vlContenedor.spacing;

		TipoPantalla tipoPantalla = GUIAdaptadorResolucion.getTipoPantalla (1);

		switch (tipoPantalla) {
		case TipoPantalla.XL:
			rtContenedor.sizeDelta = new Vector2 (0, (700 + spacing) * cantidadPaneles);
			break;
		case TipoPantalla.L:
			rtContenedor.sizeDelta = new Vector2 (0, (600 + spacing) * cantidadPaneles);
			break;
		case TipoPantalla.M:
			rtContenedor.sizeDelta = new Vector2 (0, (500 + spacing) * cantidadPaneles);
			break;
		case TipoPantalla.S:
			rtContenedor.sizeDelta = new Vector2 (0, (400 + spacing) * cantidadPaneles);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Splits on commas and trims each entry but keeps empty ones, e.g. "a, b,,c" gives a, b, an
	/// empty entry, and c.
	/// </summary>
	public List<string> generarListaCodigosDificultad(string codigos) {
		List<string> ldificultad = new List<string> ();

		string[] adificultad = codigos.Split (',');

		for (int i = 0; i < adificultad.Length; i++) {
			string dificultad = adificultad [i].Trim();
			ldificultad.Add (dificultad);
		}

		return ldificultad;
	}

	public void btnInformacionEventoPrivado() {
		administradorSonidos.playSonidoGUIBtn2 ();

		PanelEventoPatrocinado pep = EventSystem.current.currentSelectedGameObject.GetComponentInParent<PanelEventoPatrocinado> ();
		int indice = pep.getIndice ();

		EstructEventos eventos = administradorDatosOnline.getEstructEventosPrivados ();
		if (eventos != null) {
			if (eventos.listaEventosPatrocinados != null && eventos.listaEventosPatrocinados.Count > 0) {
				EstructEvento evento = eventos.listaEventosPatrocinados [indice];

				if (evento.urlInformacionEvento != null && evento.urlInformacionEvento != string.Empty) {
					// Opening is delayed through a coroutine so the button sound plays before the
					// URL opens.
					StartCoroutine ("abrirURL", evento.urlInformacionEvento);
				}
			}
		}


	}

	//Abrir URL
	private IEnumerator abrirURL(string url) {
		
		administradorSonidos.playSonidoGUIBtn ();

		// Waits 0.35 s after starting the button sound before handing the URL to the platform.
		yield return new WaitForSeconds (0.35f);

		Application.OpenURL (url);
	}
}
