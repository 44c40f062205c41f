using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the parsed online event data. Other components read it through the two getters, and the
/// two public flags report when a reply has been parsed.
/// </summary>
public class AdministradorDatosOnline : MonoBehaviour
{

	/// <summary>
	/// Resolved in Start from the scene object named AdministradorBusquedas. Every handler that
	/// touches the UI or the game goes through it, so those handlers depend on Start having run.
	/// </summary>
	private AdministradorBusquedas administradorBusquedas;
	/// <summary>
	/// Source of the saved app data read in Start: installation id, country, language and public
	/// id.
	/// </summary>
	private AdministradorDatos administradorDatos;

	/// <summary>
	/// Replaced as a whole by each parsed public-events reply. It is created here so that Update
	/// and the getter never see null before the first reply.
	/// </summary>
	private EstructEventos estructEventosPublicos = new EstructEventos();
	private EstructEventos estructEventosPrivados = new EstructEventos();

	/// <summary>
	/// Set true at the end of the public-events parse, even when the reply held zero events.
	/// Nothing in this class sets it back to false, so it stays true through later reloads.
	/// </summary>
	public bool datosEventosPublicosCargados = false;
	/// <summary>
	/// Cleared when a PIN request starts and set again only after that reply parses. While it is
	/// false, the private list may still hold the previous PIN's events.
	/// </summary>
	public bool datosEventosPrivadosCargados = false;

	/// <summary>
	/// Sent unchanged as the clave entry of every request payload.
	/// </summary>
	private string clave = "CLAVE_API_PLACEHOLDER";

	/// <summary>
	/// Copied from saved data in Start. The three score-query serializers read this field rather
	/// than a parameter, so they would send an empty id if called before Start.
	/// </summary>
	private string idInstalacionDispositivo = string.Empty;

	// Use this for initialization
	void Start ()
	{
		// GameObject.Find returns null when no object has exactly this name, and the GetComponent
		// call would then throw, so the scene must contain that object.
		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		administradorDatos = administradorBusquedas.getAdministradorDatos ().GetComponent<AdministradorDatos> ();
		idInstalacionDispositivo = administradorDatos.getDatos ().idInstalacionDispositivo;
		// Registration is requested on every start until a reply with codigo "1" sets
		// instalacionCreada. The platform is sent as the integer value of Application.platform, in
		// text form.
		if (!administradorDatos.getDatos ().instalacionCreada)
			crearInstalacion (idInstalacionDispositivo, ((int)Application.platform).ToString (), administradorDatos.getDatos ().idPublico);

		Scene scene = SceneManager.GetActiveScene ();
		// Public sponsored events are requested only on the title and event-selection scenes,
		// using the saved country and language ids as strings.
		if (scene.name == Escenas.titulo || scene.name == Escenas.seleccionEvento) {
			obtenerDatosEventos (administradorDatos.getDatos().idPais.ToString(), administradorDatos.getDatos().idLenguaje.ToString());
		}

		// Ad settings are requested only on the title scene, after the events request has been
		// started.
		if (scene.name == Escenas.titulo) {
			obtenerConfiguracionAnuncios (idInstalacionDispositivo);
		}
	}

	/// <summary>
	/// Each frame, subtracts the frame time from every sponsored event's tiempoActual in both
	/// lists. For example, 0.01 left with a 0.016-second frame gives -0.006, which is then set to
	/// 0.
	/// </summary>
	void Update(){
		if (estructEventosPublicos != null && estructEventosPublicos.listaEventosPatrocinados != null) {
			for (int i = 0; i < estructEventosPublicos.listaEventosPatrocinados.Count; i++) {
				estructEventosPublicos.listaEventosPatrocinados [i].tiempoActual = estructEventosPublicos.listaEventosPatrocinados [i].tiempoActual - Time.deltaTime;
				// The clamp keeps finished events at exactly zero, so tiempoActual never goes
				// negative.
				if (estructEventosPublicos.listaEventosPatrocinados [i].tiempoActual < 0)
					estructEventosPublicos.listaEventosPatrocinados [i].tiempoActual = 0f;
			}
		}

		// The same countdown runs for the PIN-protected events, so both lists keep ticking whether
		// or not they are shown.
		if (estructEventosPrivados != null && estructEventosPrivados.listaEventosPatrocinados != null) {
			for (int i = 0; i < estructEventosPrivados.listaEventosPatrocinados.Count; i++) {
				estructEventosPrivados.listaEventosPatrocinados [i].tiempoActual = estructEventosPrivados.listaEventosPatrocinados [i].tiempoActual - Time.deltaTime;
				if (estructEventosPrivados.listaEventosPatrocinados [i].tiempoActual < 0)
					estructEventosPrivados.listaEventosPatrocinados [i].tiempoActual = 0f;
			}
		}
	}

	//OBTENER EVENTOS PATROCINADOS
	void obtenerDatosEventos(string idPais, string idLenguaje){
		// The version type enum is sent as its integer in text form, next to the app version
		// string.
		string datos = serializarDatosObtenerEventosPatrocinados (idPais, idLenguaje, ((int)DatosApp.instancia.tipoVersion).ToString(), DatosApp.instancia.getVersion());

		// The JSON is only ever sent encrypted; the coroutine decrypts the reply with a new AES256
		// instance.
		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiObtenerDatosEventosPatrocinados;

		// The encrypted text is the only field in the form; the serialized payload carries all the
		// parameters.
		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		// Passing a WWWForm makes WWW send a POST. The request starts here, and the coroutine only
		// waits for it.
		WWW www = new WWW (url, form);

		// Unity stops this coroutine if the GameObject is deactivated or the component destroyed,
		// and the reply is then never handled.
		StartCoroutine (recibirRespuestaDeServidorObtenerEventosPatrocinados (www));
	}

	/// <summary>
	/// Builds the public-events query from clave, country, language, version type and app version,
	/// all as strings, serialized to one JSON object.
	/// </summary>
	string serializarDatosObtenerEventosPatrocinados(string idPais, string idLenguaje, string idTipoVersion, string version){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idPais", idPais);
		jsonData.Add ("idLenguaje", idLenguaje);
		jsonData.Add ("idTipoVersion", idTipoVersion);
		jsonData.Add ("version", version);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// On a transport error the handler only logs it, and the loaded flag keeps its previous value.
	/// An empty body is skipped without any message.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorObtenerEventosPatrocinados(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			// Both null and empty text skip decryption and parsing entirely.
			if(www.text != null && www.text != string.Empty){
				AES256 aes = new AES256 ();
				// The decrypted body is a JSON array of events and is logged in full before
				// parsing.
				string datos = aes.Decrypt(www.text);
				Debug.Log (datos);

				// Parsing must come before the UI step, because it replaces estructEventosPublicos
				// and sets the flag tested just below.
				deserializarRespuestaDeServidorObtenerEventosPatrocinados(datos);

				if(datosEventosPublicosCargados && estructEventosPublicos != null){
					// The title GUI may be absent in other scenes. The events are then stored, but
					// no buttons change.
					GameObject objTitulo = administradorBusquedas.getGuiTitulo();
					if (objTitulo != null) {
						GUITitulo guiTitulo = objTitulo.GetComponent<GUITitulo> ();

						// The time-attack button needs an eventoTimeAttack with a non-empty
						// codigo. The parse above creates a new EstructEventos and does not fill
						// that field itself.
						if (estructEventosPublicos.eventoTimeAttack != null && estructEventosPublicos.eventoTimeAttack.codigo != string.Empty) {							
							guiTitulo.habilitarBtnTimeAttack ();
						}

						// The parse always assigns a list, so after a successful reply the events
						// button is enabled even for zero events.
						if (estructEventosPublicos.listaEventosPatrocinados != null) {
							guiTitulo.habilitarBtnEventos ();

							// The title GUI receives the freshly parsed struct itself, not a copy
							// of its list.
							guiTitulo.verificarEventosNuevos (estructEventosPublicos);
						}
					}
				}
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	/// <summary>
	/// Turns the decrypted array into EstructEvento entries. A key read with the indexer is
	/// required, and a missing one throws KeyNotFoundException before the loaded flag is set. Only
	/// urlInformacionEvento, descripcionUrl and listaCodigosDificultad may be absent; the logo and
	/// banner URLs must be present but may be null.
	/// </summary>
	void deserializarRespuestaDeServidorObtenerEventosPatrocinados(string datos){
		// The old events are dropped before parsing starts. An exception partway through therefore
		// leaves a partial list, not the previous one.
		estructEventosPublicos = new  EstructEventos ();
		estructEventosPublicos.listaEventosPatrocinados = new List<EstructEvento> ();

		// An empty decrypted string yields an empty list, and the flag below is still set.
		if (datos != string.Empty) {
			// The top level must be a JSON array; any other shape makes the as-cast return null.
			List<object> lista = MiniJSON.Json.Deserialize (datos) as List<object>;

			for (int i = 0; i < lista.Count; i++) {	
				// Each element must be a JSON object for the key lookups below.
				Dictionary<string, object> data = lista [i] as Dictionary<string, object>;

				EstructEvento eventoPatrocinado = new EstructEvento ();
				eventoPatrocinado.nombrePatrocinador = data ["nombrePatrocinador"].ToString ();
				eventoPatrocinado.nombreEvento = data ["nombreEvento"].ToString ();
				eventoPatrocinado.descripcionEvento = data ["descripcionEvento"].ToString ();
				// Optional text: a missing key and a JSON null both leave the field at its
				// default.
				if(data.ContainsKey("urlInformacionEvento") && data["urlInformacionEvento"] != null){
					eventoPatrocinado.urlInformacionEvento = data ["urlInformacionEvento"].ToString ();
				}
				if(data.ContainsKey("descripcionUrl") && data["descripcionUrl"] != null){
					eventoPatrocinado.descripcionURL = data ["descripcionUrl"].ToString ();
				}
				// tiempo is kept as text in tiempoInicial and parsed into the seconds that Update
				// counts down. For example, "90" starts tiempoActual at 90.
				eventoPatrocinado.tiempoInicial = data ["tiempo"].ToString ();
				eventoPatrocinado.tiempoActual = float.Parse (eventoPatrocinado.tiempoInicial);
				// The key must exist; only a JSON null is tolerated, and it leaves the URL unset.
				if(data ["urlImagenPatrocinadorLogo"] != null){
					eventoPatrocinado.urlImagenPatrocinadorLogo = data ["urlImagenPatrocinadorLogo"].ToString ();
				}
				if(data ["urlImagenPatrocinadorBanner"] != null){
					eventoPatrocinado.urlImagenPatrocinadorBanner = data ["urlImagenPatrocinadorBanner"].ToString ();
				}
				eventoPatrocinado.colorPatrocinador1 = data ["colorPatrocinador1"].ToString ();
				eventoPatrocinado.colorPatrocinador2 = data ["colorPatrocinador2"].ToString ();
				eventoPatrocinado.datosRequeridosInscripcion = data ["datosRequeridosInscripcion"].ToString ();

				eventoPatrocinado.codigo = data ["codigo"].ToString ();
				// Numeric fields are converted from their text form and then cast to the enums.
				// For example, "2" becomes the EModoJuego value 2.
				eventoPatrocinado.modoJuego = (EModoJuego)System.Convert.ToInt32(data ["modoJuego"].ToString ());
				eventoPatrocinado.tipoObjetivo = (ETipoObjetivo)System.Convert.ToInt32(data ["tipoObjetivo"].ToString ());
				eventoPatrocinado.objetivo = System.Convert.ToInt32(data ["objetivo"].ToString ());
				eventoPatrocinado.codigoPista = data ["codigoPista"].ToString ();
				eventoPatrocinado.codigoObjetos = data ["codigoObjetos"].ToString ();
				eventoPatrocinado.totalVueltas = System.Convert.ToInt32(data ["totalVueltas"].ToString ());
				eventoPatrocinado.dificultad = System.Convert.ToInt32(data ["dificultad"].ToString ());
				// Boolean fields are converted from their text form. A JSON true prints as "True",
				// which Convert.ToBoolean accepts, as it accepts the strings "true" and "false". A
				// number such as 1 in text form throws FormatException.
				eventoPatrocinado.incrementarDificultadSegunTiempo = System.Convert.ToBoolean(data ["incrementarDificultadSegunTiempo"].ToString ());
				eventoPatrocinado.segundosIncrementoDificultad = System.Convert.ToInt32(data ["segundosIncrementoDificultad"].ToString ());
				eventoPatrocinado.utilizarJugadoresPC = System.Convert.ToBoolean(data ["utilizarJugadoresPC"].ToString ());

				// Optional, like the URL fields above, and kept as raw text.
				if (data.ContainsKey ("listaCodigosDificultad") && data ["listaCodigosDificultad"] != null) {
					eventoPatrocinado.listaCodigosDificultad = data ["listaCodigosDificultad"].ToString ();
				}

				// Only suma is converted from the raw value, so a JSON number also works here
				// (non-zero is true), unlike the three flags after it.
				eventoPatrocinado.suma = System.Convert.ToBoolean(data ["suma"]);
				eventoPatrocinado.resta = System.Convert.ToBoolean(data ["resta"].ToString ());
				eventoPatrocinado.multiplicacion = System.Convert.ToBoolean(data ["multiplicacion"].ToString ());
				eventoPatrocinado.division = System.Convert.ToBoolean(data ["division"].ToString ());

				estructEventosPublicos.listaEventosPatrocinados.Add(eventoPatrocinado);
			}
		}

		// Reached only when every element has parsed.
		datosEventosPublicosCargados = true;
	}

	/// <summary>
	/// Requests the PIN-protected events for the saved country; unlike the public query, no
	/// language is sent.
	/// </summary>
	public void obtenerDatosEventosPrivados(string pin){
		// Cleared first, so the flag reads false until this particular reply has been parsed.
		datosEventosPrivadosCargados = false;

		string idPais = administradorDatos.getDatos().idPais.ToString();

		// The PIN goes into the payload next to the version data, as typed.
		string datos = serializarDatosObtenerEventosPrivados (idPais, ((int)DatosApp.instancia.tipoVersion).ToString(), DatosApp.instancia.getVersion(), pin);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiObtenerDatosEventosPrivados;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		// This reply only refreshes estructEventosPrivados and touches no UI.
		StartCoroutine (recibirRespuestaDeServidorObtenerEventosPrivados (www));
	}

	/// <summary>
	/// Same payload as the public query, with the language replaced by the PIN.
	/// </summary>
	string serializarDatosObtenerEventosPrivados(string idPais, string idTipoVersion, string version, string pin){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idPais", idPais);
		jsonData.Add ("idTipoVersion", idTipoVersion);
		jsonData.Add ("version", version);
		jsonData.Add ("pin", pin);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// On a transport error or an empty body, parsing is skipped and datosEventosPrivadosCargados
	/// stays false.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorObtenerEventosPrivados(WWW www){

		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Obteniendo eventos privados!");
			if(www.text != null && www.text != string.Empty){
				AES256 aes = new AES256 ();
				string datos = aes.Decrypt(www.text);
				Debug.Log (datos);

				// The parse replaces estructEventosPrivados, and setting the flag is its last
				// step.
				deserializarRespuestaDeServidorObtenerEventosPrivados(datos);
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	/// <summary>
	/// Uses the same field mapping as the public parse but writes to estructEventosPrivados. Both
	/// methods must be changed together to keep the two event kinds parsed alike.
	/// </summary>
	void deserializarRespuestaDeServidorObtenerEventosPrivados(string datos){
		// The previous PIN's events are discarded before parsing.
		estructEventosPrivados = new  EstructEventos ();
		estructEventosPrivados.listaEventosPatrocinados = new List<EstructEvento> ();

		if (datos != string.Empty) {
			List<object> lista = MiniJSON.Json.Deserialize (datos) as List<object>;

			for (int i = 0; i < lista.Count; i++) {	
				Dictionary<string, object> data = lista [i] as Dictionary<string, object>;

				EstructEvento eventoPatrocinado = new EstructEvento ();
				eventoPatrocinado.nombrePatrocinador = data ["nombrePatrocinador"].ToString ();
				eventoPatrocinado.nombreEvento = data ["nombreEvento"].ToString ();
				eventoPatrocinado.descripcionEvento = data ["descripcionEvento"].ToString ();
				if(data.ContainsKey("urlInformacionEvento") && data["urlInformacionEvento"] != null){
					eventoPatrocinado.urlInformacionEvento = data ["urlInformacionEvento"].ToString ();
				}
				if(data.ContainsKey("descripcionUrl") && data["descripcionUrl"] != null){
					eventoPatrocinado.descripcionURL = data ["descripcionUrl"].ToString ();
				}
				eventoPatrocinado.tiempoInicial = data ["tiempo"].ToString ();
				eventoPatrocinado.tiempoActual = float.Parse (eventoPatrocinado.tiempoInicial);
				if(data ["urlImagenPatrocinadorLogo"] != null){
					eventoPatrocinado.urlImagenPatrocinadorLogo = data ["urlImagenPatrocinadorLogo"].ToString ();
				}
				if(data ["urlImagenPatrocinadorBanner"] != null){
					eventoPatrocinado.urlImagenPatrocinadorBanner = data ["urlImagenPatrocinadorBanner"].ToString ();
				}
				eventoPatrocinado.colorPatrocinador1 = data ["colorPatrocinador1"].ToString ();
				eventoPatrocinado.colorPatrocinador2 = data ["colorPatrocinador2"].ToString ();
				eventoPatrocinado.datosRequeridosInscripcion = data ["datosRequeridosInscripcion"].ToString ();

				eventoPatrocinado.codigo = data ["codigo"].ToString ();
				eventoPatrocinado.modoJuego = (EModoJuego)System.Convert.ToInt32(data ["modoJuego"].ToString ());
				eventoPatrocinado.tipoObjetivo = (ETipoObjetivo)System.Convert.ToInt32(data ["tipoObjetivo"].ToString ());
				eventoPatrocinado.objetivo = System.Convert.ToInt32(data ["objetivo"].ToString ());
				eventoPatrocinado.codigoPista = data ["codigoPista"].ToString ();
				eventoPatrocinado.codigoObjetos = data ["codigoObjetos"].ToString ();
				eventoPatrocinado.totalVueltas = System.Convert.ToInt32(data ["totalVueltas"].ToString ());
				eventoPatrocinado.dificultad = System.Convert.ToInt32(data ["dificultad"].ToString ());
				eventoPatrocinado.incrementarDificultadSegunTiempo = System.Convert.ToBoolean(data ["incrementarDificultadSegunTiempo"].ToString ());
				eventoPatrocinado.segundosIncrementoDificultad = System.Convert.ToInt32(data ["segundosIncrementoDificultad"].ToString ());
				eventoPatrocinado.utilizarJugadoresPC = System.Convert.ToBoolean(data ["utilizarJugadoresPC"].ToString ());

				if (data.ContainsKey ("listaCodigosDificultad") && data ["listaCodigosDificultad"] != null) {
					eventoPatrocinado.listaCodigosDificultad = data ["listaCodigosDificultad"].ToString ();
				}

				eventoPatrocinado.suma = System.Convert.ToBoolean(data ["suma"]);
				eventoPatrocinado.resta = System.Convert.ToBoolean(data ["resta"].ToString ());
				eventoPatrocinado.multiplicacion = System.Convert.ToBoolean(data ["multiplicacion"].ToString ());
				eventoPatrocinado.division = System.Convert.ToBoolean(data ["division"].ToString ());

				estructEventosPrivados.listaEventosPatrocinados.Add(eventoPatrocinado);
			}
		}

		// Also set when the decrypted body was empty, which leaves an empty private list.
		datosEventosPrivadosCargados = true;
	}

	/// <summary>
	/// Returns the live instance: Update keeps changing its timers, and the next reply replaces it.
	/// </summary>
	public EstructEventos getEstructEventosPublicos(){
		return estructEventosPublicos;
	}

	/// <summary>
	/// Same as above, for the PIN-protected events.
	/// </summary>
	public EstructEventos getEstructEventosPrivados ()
	{
		return estructEventosPrivados;
	}

	//CREAR INSTALACION
	public void crearInstalacion(string idInstalacionDispositivo, string idTipoPlataforma, string idPublico){
		// Registers this device with its platform and public id. Start calls it while
		// instalacionCreada is false, and it is public, so other code can call it too.
		string datos = serializarDatosCrearInstalacion (idInstalacionDispositivo, idTipoPlataforma, idPublico);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiCrearInstalacion;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorCrearInstalacion (www));
	}

	string serializarDatosCrearInstalacion(string idInstalacionDispositivo, string idTipoPlataforma, string idPublico){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("idTipoPlataforma", idTipoPlataforma);
		jsonData.Add ("idPublico", idPublico);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Only codigo "1" marks the installation as created. Any other code, a transport error or an
	/// empty body leaves the flag false, so the next Start asks again.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorCrearInstalacion(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			if(www.text != null && www.text != string.Empty){
				AES256 aes = new AES256 ();
				Dictionary<string, object> respuesta = deserializarRespuestaDeServidorCrearInstalacion(aes.Decrypt(www.text));

				// Both codigo and descripcion must exist in the reply object; a missing key throws
				// before the flag is saved.
				string codigo = respuesta["codigo"].ToString();
				string descripcion = respuesta["descripcion"].ToString();

				if(codigo == "1"){
					// The data is read, changed and written back through setDatos. This works
					// whether getDatos returns a copy or the stored object.
					EstructDatosApp datosApp = AdministradorDatos.instancia.getDatos();
					datosApp.instalacionCreada = true;
					AdministradorDatos.instancia.setDatos(datosApp);
				}
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	/// <summary>
	/// Returns null when the decrypted text is not a JSON object.
	/// </summary>
	Dictionary<string, object> deserializarRespuestaDeServidorCrearInstalacion(string datos){
		Dictionary<string, object> respuesta = MiniJSON.Json.Deserialize (datos) as Dictionary<string, object>;		

		return respuesta;
	}

	//ACTUALIZAR INSTALACION
	public void actualizarInstalacionConfiguracion(EstructDatosApp estructDatosApp){
		// Booleans are sent as 0/1 integers. For example, colorBlancoHabilitado true becomes 1,
		// and false stays 0.
		int colorBlancoHabilitado = 0;
		if(estructDatosApp.colorBlancoHabilitado)
			colorBlancoHabilitado = 1;

		int colorNegroHabilitado = 0;
		if(estructDatosApp.colorNegroHabilitado)
			colorNegroHabilitado = 1;	

		// Sends the whole profile snapshot. The argument order must match
		// serializarDatosConfiguracion, because many adjacent parameters share a type and a swap
		// would still compile.
		string datos = serializarDatosConfiguracion (estructDatosApp.idInstalacionDispositivo, 
			estructDatosApp.idPublico,
			estructDatosApp.nombre,
			estructDatosApp.idPais, 
			estructDatosApp.idLenguaje, 
			estructDatosApp.totalSumas, 
			estructDatosApp.totalRestas, 
			estructDatosApp.totalMultiplicaciones, 
			estructDatosApp.totalDivisiones, 
			estructDatosApp.colorPreferido, 
			colorBlancoHabilitado,
			colorNegroHabilitado,
			estructDatosApp.tipoControl, 
			estructDatosApp.ultimoPin, 
			estructDatosApp.eventosInscrito,
			estructDatosApp.iNombre,
			estructDatosApp.iApellido,
			estructDatosApp.iEdad,
			estructDatosApp.iGenero,
			estructDatosApp.iEstablecimiento,
			estructDatosApp.iGrado,
			estructDatosApp.iSeccion,
			estructDatosApp.iCarnet,
			estructDatosApp.iClave,
			estructDatosApp.iTelefono,
			estructDatosApp.iCorreo,
			estructDatosApp.iEstado,
			estructDatosApp.iDepartamento);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiActualizarInstalacionConfiguracion;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorActualizarInstalacion (www));
	}

	/// <summary>
	/// Each argument becomes a JSON field of the same name. The ints stay JSON numbers, while the
	/// ids, the PIN and the i-prefixed fields are strings.
	/// </summary>
	string serializarDatosConfiguracion(string idInstalacionDispositivo,
		string idPublico,
		string nombre,
		int idPais, 
		int idLenguaje, 
		int totalSumas, 
		int totalRestas, 
		int totalMultiplicaciones, 
		int totalDivisiones, 
		int colorPreferido, 
		int colorBlancoHabilitado, 
		int colorNegroHabilitado, 
		int tipoControl,
		string ultimoPin,
		string eventosInscrito,
		string iNombre,
		string iApellido,
		string iEdad,
		string iGenero,
		string iEstablecimiento,
		string iGrado,
		string iSeccion,
		string iCarnet,
		string iClave,
		string iTelefono,
		string iCorreo,
		string iEstado,
		string iDepartamento	
	){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("idPublico", idPublico);
		jsonData.Add ("nombre", nombre);
		jsonData.Add ("idPais", idPais);
		jsonData.Add ("idLenguaje", idLenguaje);
		jsonData.Add ("totalSumas", totalSumas);
		jsonData.Add ("totalRestas", totalRestas);
		jsonData.Add ("totalMultiplicaciones", totalMultiplicaciones);
		jsonData.Add ("totalDivisiones", totalDivisiones);
		jsonData.Add("colorPreferido", colorPreferido);
		jsonData.Add ("colorBlancoHabilitado", colorBlancoHabilitado);
		jsonData.Add ("colorNegroHabilitado", colorNegroHabilitado);
		jsonData.Add ("tipoControl", tipoControl);
		jsonData.Add ("ultimoPin", ultimoPin);
		jsonData.Add ("eventosInscrito", eventosInscrito);
		jsonData.Add ("iNombre", iNombre);
		jsonData.Add ("iApellido", iApellido);
		jsonData.Add ("iEdad", iEdad);
		jsonData.Add ("iGenero", iGenero);
		jsonData.Add ("iEstablecimiento", iEstablecimiento);
		jsonData.Add ("iGrado", iGrado);
		jsonData.Add ("iSeccion", iSeccion);
		jsonData.Add ("iCarnet", iCarnet);
		jsonData.Add ("iClave", iClave);
		jsonData.Add ("iTelefono", iTelefono);
		jsonData.Add ("iCorreo", iCorreo);
		jsonData.Add ("iEstado", iEstado);
		jsonData.Add ("iDepartamento", iDepartamento);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Only logs the outcome; the reply body is not read.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorActualizarInstalacion(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Configuracion enviada!");
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	//CREAR PUNTUACION EVENTOS
	public void crearPuntuacionEvento(string idEvento, int tipoPartida, bool objetivoCompletado, float puntuacion, List<int> listaDetalleRespuestasCorrectas){
		// Takes the installation id from OperacionesDatos rather than from the field cached in
		// Start.
		EstructDatosApp datosApp = OperacionesDatos.getDatos ();

		int vObjetivoCompletado = 0;
		if (objetivoCompletado)
			vObjetivoCompletado = 1;

		// objetivoCompletado is sent as 0/1, and the version type as its integer text.
		string datos = serializarDatosCrearPuntuacionEvento (datosApp.idInstalacionDispositivo, idEvento, tipoPartida, vObjetivoCompletado, puntuacion, ((int)DatosApp.instancia.tipoVersion).ToString(), listaDetalleRespuestasCorrectas);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiCrearPuntuacion;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorCrearPuntuacion (www));
	}

	/// <summary>
	/// listaDetalleRespuestasCorrectas must hold at least four counts, read in the order suma,
	/// resta, multiplicacion, division; with fewer, ArgumentOutOfRangeException is thrown. For
	/// example, [5, 3, 0, 2] sends suma 5, resta 3, multiplicacion 0 and division 2.
	/// </summary>
	string serializarDatosCrearPuntuacionEvento(string idInstalacionDispositivo, string idEvento, int tipoPartida, int objetivoCompletado, float puntuacion, string idTipoVersion, List<int> listaDetalleRespuestasCorrectas){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("idEvento", idEvento);
		jsonData.Add ("tipoPartida", tipoPartida);
		jsonData.Add ("objetivoCompletado", objetivoCompletado);
		// puntuacion is kept as a float, so it is serialized as a JSON number.
		jsonData.Add ("puntuacion", puntuacion);
		jsonData.Add ("idTipoVersion", idTipoVersion);

		jsonData.Add ("suma", listaDetalleRespuestasCorrectas[0]);
		jsonData.Add ("resta", listaDetalleRespuestasCorrectas[1]);
		jsonData.Add ("multiplicacion", listaDetalleRespuestasCorrectas[2]);
		jsonData.Add ("division", listaDetalleRespuestasCorrectas[3]);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// The event leaderboard is refreshed after the reply whether the post succeeded or failed.
	/// After a failure, the refreshed list may lack this score.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorCrearPuntuacion(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Puntuacion enviada!");
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}   

		// getJuego may return null outside gameplay, and then no refresh is requested.
		GameObject objJuego = administradorBusquedas.getJuego ();
		if (objJuego != null) {
			Juego juego = objJuego.GetComponent<Juego> ();
			juego.obtenerPuntuacionesEventoDeServidor (DatosPartida.instancia.modoJuego);
		}
	}

	//OBTENER PUNTUACIONES EVENTOS
	public void obtenerPuntuacionesEvento(string idEvento, int tipoPartida, string idPais){
		// Queries the event leaderboard. tipoPartida and idPais are also handed to the coroutine
		// so the reply can be routed to the right UI list.
		string datos = serializarDatosObtenerPuntuacionesEvento (idEvento, tipoPartida, idPais, ((int)DatosApp.instancia.tipoVersion).ToString());

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiObtenerPuntuaciones;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorObtenerPuntuaciones (www, tipoPartida, idPais));
	}

	/// <summary>
	/// The idInstalacionDispositivo added here is the field set in Start, not a parameter.
	/// </summary>
	string serializarDatosObtenerPuntuacionesEvento(string idEvento, int tipoPartida, string idPais, string idTipoVersion){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idEvento", idEvento);
		jsonData.Add ("tipoPartida", tipoPartida);
		jsonData.Add ("idPais", idPais);
		jsonData.Add ("idTipoVersion", idTipoVersion);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Converts an array of score objects into EstructPuntuacion entries for the UI; nombre,
	/// puntuacion and indicador are required keys.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorObtenerPuntuaciones(WWW www, int tipoPartida, string idPais){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Obteniendo puntuaciones!");
			if(www.text != null && www.text != string.Empty){
				AES256 aes = new AES256 ();
				string datos = aes.Decrypt(www.text);

				// A reply that is not a JSON array gives null here, and the loop below cannot run
				// on it.
				List<object> lista = deserializarRespuestaDeServidorObtenerPuntuacionesEvento(datos);

				List<EstructPuntuacion> listaPuntuaciones = new List<EstructPuntuacion> ();

				for (int i = 0; i < lista.Count; i++) {	
					Dictionary<string, object> data = lista [i] as Dictionary<string, object>;

					EstructPuntuacion puntuacion = new EstructPuntuacion ();
					puntuacion.nombre = data ["nombre"].ToString();
					puntuacion.puntuacion = data ["puntuacion"].ToString();
					// Event scores carry no difficulty, so a fixed "-1" is stored.
					puntuacion.dificultad = "-1";
					puntuacion.indicador = data ["indicador"].ToString();

					// A missing idPais key leaves the EstructPuntuacion default, while a JSON null
					// becomes an empty string; colorPreferido below follows the same rule.
					if (data.ContainsKey("idPais")) {
						if (data ["idPais"] != null) {
							puntuacion.idPais = data ["idPais"].ToString ();
						} else {
							puntuacion.idPais = string.Empty;
						}
					}

					if (data.ContainsKey("colorPreferido")) {
						if (data ["colorPreferido"] != null) {
							puntuacion.colorPreferido = data ["colorPreferido"].ToString ();
						} else {
							puntuacion.colorPreferido = string.Empty;
						}
					}

					listaPuntuaciones.Add(puntuacion);
				}

				// The UI manager is looked up again for every reply.
				AdministradorUI administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();

				// Time-attack games get a score list, and every other mode a times list; the
				// country filter passes through unchanged.
				if(tipoPartida == (int)EModoJuego.timeAttack){
					administradorUI.setListaPuntuaciones (listaPuntuaciones, idPais);
				}else{
					administradorUI.setListaTiempos (listaPuntuaciones, idPais);
				}
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	/// <summary>
	/// Parses a JSON object reply and returns null for any other shape.
	/// </summary>
	Dictionary<string, object> deserializarRespuestaDeServidorObtenerPuntuaciones(string datos){
		Dictionary<string, object> respuesta = MiniJSON.Json.Deserialize (datos) as Dictionary<string, object>;		

		return respuesta;
	}

	/// <summary>
	/// Parses the score array and returns null when the text is not a JSON array.
	/// </summary>
	List<object> deserializarRespuestaDeServidorObtenerPuntuacionesEvento(string datos){
		List<object> respuesta = MiniJSON.Json.Deserialize (datos) as List<object>;		

		return respuesta;
	}

	//CREAR PUNTUACIONES NIVEL
	public void crearPuntuacionNivel(string codigoNivel, int tipoPartida, bool objetivoCompletado, float puntuacion, int dificultad, List<int> listaDetalleRespuestasCorrectas){
		// Same flow as the event score post, but keyed by level code and carrying the played
		// difficulty.
		EstructDatosApp datosApp = OperacionesDatos.getDatos ();

		int vObjetivoCompletado = 0;
		if (objetivoCompletado)
			vObjetivoCompletado = 1;

		string datos = serializarDatosCrearPuntuacionNivel (datosApp.idInstalacionDispositivo, codigoNivel, tipoPartida, vObjetivoCompletado, puntuacion, dificultad, ((int)DatosApp.instancia.tipoVersion).ToString(), listaDetalleRespuestasCorrectas);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);
		// Logs the encrypted payload to the console before sending.
		print ("Enviar datos enc: " + datosEnviados);

		string url = SitiosWeb.apiCrearPuntuacionNivel;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorCrearPuntuacionNivel (www));
	}

	/// <summary>
	/// Like the event score payload, but with codigoNivel instead of an event id and the difficulty
	/// as a number; the same four-count rule applies to the list.
	/// </summary>
	string serializarDatosCrearPuntuacionNivel(string idInstalacionDispositivo, string codigoNivel, int tipoPartida, int objetivoCompletado, float puntuacion, int dificultad, string idTipoVersion, List<int> listaDetalleRespuestasCorrectas){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("codigoNivel", codigoNivel);
		jsonData.Add ("tipoPartida", tipoPartida);
		jsonData.Add ("objetivoCompletado", objetivoCompletado);
		jsonData.Add ("puntuacion", puntuacion);
		jsonData.Add ("dificultad", dificultad);
		jsonData.Add ("idTipoVersion", idTipoVersion);

		jsonData.Add ("suma", listaDetalleRespuestasCorrectas[0]);
		jsonData.Add ("resta", listaDetalleRespuestasCorrectas[1]);
		jsonData.Add ("multiplicacion", listaDetalleRespuestasCorrectas[2]);
		jsonData.Add ("division", listaDetalleRespuestasCorrectas[3]);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// After the reply, successful or not, the level leaderboard is fetched again through Juego.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorCrearPuntuacionNivel(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Puntuacion enviada!");
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    

		GameObject objJuego = administradorBusquedas.getJuego ();
		if (objJuego != null) {
			Juego juego = objJuego.GetComponent<Juego> ();
			juego.obtenerPuntuacionesNivelDeServidor (DatosPartida.instancia.modoJuego);
		}
	}

	//OBTENER PUNTUACIONES NIVEL
	public void obtenerPuntuacionesNivel(string codigoNivel, int tipoPartida, string idPais){
		// Queries a level leaderboard. The installation id sent comes from the cached field, not
		// from the data read here.
		EstructDatosApp datosApp = OperacionesDatos.getDatos ();

		string datos = serializarDatosObtenerPuntuacionesNivel (codigoNivel, tipoPartida, idPais, ((int)DatosApp.instancia.tipoVersion).ToString());

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiObtenerPuntuacionesNivel;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorObtenerPuntuacionesNivel (www, tipoPartida, idPais));
	}

	string serializarDatosObtenerPuntuacionesNivel(string codigoNivel, int tipoPartida, string idPais, string idTipoVersion){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("codigoNivel", codigoNivel);
		jsonData.Add ("tipoPartida", tipoPartida);
		jsonData.Add ("idPais", idPais);
		jsonData.Add ("idTipoVersion", idTipoVersion);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Differs from the event handler in three ways: it logs the raw encrypted body, it skips the
	/// UI update when decryption yields an empty string, and it reads each score's difficulty
	/// instead of using a fixed value.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorObtenerPuntuacionesNivel(WWW www, int tipoPartida, string idPais){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Obteniendo puntuaciones nivel!");

			Debug.Log(www.text);

			// The Length check repeats the empty-string test, so one non-empty body is enough to
			// proceed.
			if(www.text != null && www.text != string.Empty && www.text.Length > 0){
				AES256 aes = new AES256 ();
				string datos = aes.Decrypt(www.text);
				Debug.Log (datos);

				if (datos != null && datos != string.Empty) {
					List<object> lista = deserializarRespuestaDeServidorObtenerPuntuacionesNivel (datos);

					List<EstructPuntuacion> listaPuntuaciones = new List<EstructPuntuacion> ();

					for (int i = 0; i < lista.Count; i++) {	
						Dictionary<string, object> data = lista [i] as Dictionary<string, object>;

						EstructPuntuacion puntuacion = new EstructPuntuacion ();
						puntuacion.nombre = data ["nombre"].ToString ();
						puntuacion.puntuacion = data ["puntuacion"].ToString ();
						// dificultad is a required key in level scores.
						puntuacion.dificultad = data ["dificultad"].ToString ();
						puntuacion.indicador = data ["indicador"].ToString ();

						if (data.ContainsKey ("idPais")) {
							if (data ["idPais"] != null) {
								puntuacion.idPais = data ["idPais"].ToString ();
							} else {
								puntuacion.idPais = string.Empty;
							}
						}

						if (data.ContainsKey ("colorPreferido")) {
							if (data ["colorPreferido"] != null) {
								puntuacion.colorPreferido = data ["colorPreferido"].ToString ();
							} else {
								puntuacion.colorPreferido = string.Empty;
							}
						}

						listaPuntuaciones.Add (puntuacion);
					}

					AdministradorUI administradorUI = administradorBusquedas.getAdministradorUI ().GetComponent<AdministradorUI> ();

					// Time-attack goes to the score list, and every other mode to the times list.
					if (tipoPartida == (int)EModoJuego.timeAttack) {
						administradorUI.setListaPuntuaciones (listaPuntuaciones, idPais);
					} else {
						administradorUI.setListaTiempos (listaPuntuaciones, idPais);
					}
				}
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	/// <summary>
	/// Returns null when the text is not a JSON array.
	/// </summary>
	List<object> deserializarRespuestaDeServidorObtenerPuntuacionesNivel(string datos){
		List<object> respuesta = MiniJSON.Json.Deserialize (datos) as List<object>;		

		return respuesta;
	}

	//CREAR PUNTUACIONES MODO INFINITO
	public void crearPuntuacionModoInfinito(int tipoPartida, bool objetivoCompletado, float puntuacion, List<int> listaDetalleRespuestasCorrectas){
		// Endless-mode scores carry no event or level id, only the mode, the result and the four
		// answer counts.
		EstructDatosApp datosApp = OperacionesDatos.getDatos ();

		int vObjetivoCompletado = 0;
		if (objetivoCompletado)
			vObjetivoCompletado = 1;

		string datos = serializarDatosCrearPuntuacionModoInfinito (datosApp.idInstalacionDispositivo, tipoPartida, vObjetivoCompletado, puntuacion, ((int)DatosApp.instancia.tipoVersion).ToString(), listaDetalleRespuestasCorrectas);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiCrearPuntuacionModoInfinito;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorCrearPuntuacionModoInfinito (www));
	}

	/// <summary>
	/// Same four-count rule as the other score payloads: indexes 0 to 3 must exist.
	/// </summary>
	string serializarDatosCrearPuntuacionModoInfinito(string idInstalacionDispositivo, int tipoPartida, int objetivoCompletado, float puntuacion, string idTipoVersion, List<int> listaDetalleRespuestasCorrectas){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("tipoPartida", tipoPartida);
		jsonData.Add ("objetivoCompletado", objetivoCompletado);
		jsonData.Add ("puntuacion", puntuacion);
		jsonData.Add ("idTipoVersion", idTipoVersion);

		jsonData.Add ("suma", listaDetalleRespuestasCorrectas[0]);
		jsonData.Add ("resta", listaDetalleRespuestasCorrectas[1]);
		jsonData.Add ("multiplicacion", listaDetalleRespuestasCorrectas[2]);
		jsonData.Add ("division", listaDetalleRespuestasCorrectas[3]);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Refreshes the endless-mode scores after the reply, whatever its outcome.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorCrearPuntuacionModoInfinito(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Puntuacion enviada!");
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    

		GameObject objJuego = administradorBusquedas.getJuego ();
		if (objJuego != null) {
			Juego juego = objJuego.GetComponent<Juego> ();
			juego.obtenerPuntuacionesModoInfinitoDeServidor (DatosPartida.instancia.modoJuego);
		}
	}

	//OBTENER PUNTUACIONES MODO INFINITO
	public void obtenerPuntuacionesModoInfinito(int tipoPartida, string idPais){
		// With no event or level key, the leaderboard is selected only by mode, country, version
		// type and the cached installation id.
		string datos = serializarDatosObtenerPuntuacionesModoInfinito (tipoPartida, idPais, ((int)DatosApp.instancia.tipoVersion).ToString());

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiObtenerPuntuacionesModoInfinito;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorObtenerPuntuacionesModoInfinito (www, tipoPartida, idPais));
	}

	string serializarDatosObtenerPuntuacionesModoInfinito(int tipoPartida, string idPais, string idTipoVersion){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("tipoPartida", tipoPartida);
		jsonData.Add ("idPais", idPais);
		jsonData.Add ("idTipoVersion", idTipoVersion);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Same as the event handler, except that a JSON null nombre becomes an empty string instead of
	/// throwing.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorObtenerPuntuacionesModoInfinito(WWW www, int tipoPartida, string idPais){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Obteniendo puntuaciones! "+idPais);
			if(www.text != null && www.text != string.Empty){
				AES256 aes = new AES256 ();
				string datos = aes.Decrypt(www.text);

				List<object> lista = deserializarRespuestaDeServidorObtenerPuntuacionesModoInfinito (datos);

				List<EstructPuntuacion> listaPuntuaciones = new List<EstructPuntuacion> ();

				for (int i = 0; i < lista.Count; i++) {	
					Dictionary<string, object> data = lista [i] as Dictionary<string, object>;

					EstructPuntuacion puntuacion = new EstructPuntuacion ();
					// The key must still be present; only its null value is tolerated.
					if(data ["nombre"] != null){
						puntuacion.nombre = data ["nombre"].ToString();
					}else{
						puntuacion.nombre = string.Empty;
					}

					puntuacion.puntuacion = data ["puntuacion"].ToString();
					puntuacion.dificultad = "-1";
					puntuacion.indicador = data ["indicador"].ToString();

					if (data.ContainsKey("idPais")) {
						if (data ["idPais"] != null) {
							puntuacion.idPais = data ["idPais"].ToString ();
						} else {
							puntuacion.idPais = string.Empty;
						}
					}

					if (data.ContainsKey("colorPreferido")) {
						if (data ["colorPreferido"] != null) {
							puntuacion.colorPreferido = data ["colorPreferido"].ToString ();
						} else {
							puntuacion.colorPreferido = string.Empty;
						}
					}

					listaPuntuaciones.Add(puntuacion);
				}

				AdministradorUI administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();

				if(tipoPartida == (int)EModoJuego.timeAttack){
					administradorUI.setListaPuntuaciones (listaPuntuaciones, idPais);
				}else{
					administradorUI.setListaTiempos (listaPuntuaciones, idPais);
				}
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	List<object> deserializarRespuestaDeServidorObtenerPuntuacionesModoInfinito(string datos){
		List<object> respuesta = MiniJSON.Json.Deserialize (datos) as List<object>;		

		return respuesta;
	}

	//ACTUALIZAR ID USUARIO FACEBOOK
	public void actualizarIdUsuarioFacebook(string idInstalacionDispositivo, string idFacebook, string nombres, string apellidos, string correo, string genero, string link){
		// Links an external account to the installation by sending its id, names, e-mail, gender
		// and profile link; the reply is only logged.
		string datos = serializarDatosUsuarioFacebook (idInstalacionDispositivo, idFacebook, nombres, apellidos, correo, genero, link);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiActualizarInstalacionFB;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW(url, form);

		StartCoroutine(WaitForRequest_ActualizarUsuarioFacebook(www));
	}

	string serializarDatosUsuarioFacebook(string idInstalacionDispositivo, string idFacebook, string nombres, string apellidos, string correo, string genero, string link){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("idFacebook", idFacebook);
		jsonData.Add ("nombres", nombres);
		jsonData.Add ("apellidos", apellidos);
		jsonData.Add ("correo", correo);
		jsonData.Add ("genero", genero);
		jsonData.Add ("link", link);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Logs the raw reply text on success, without decrypting it.
	/// </summary>
	IEnumerator WaitForRequest_ActualizarUsuarioFacebook(WWW www){
		yield return www;

		// check for errors
		if (www.error == null){
			Debug.Log("WWW Ok!: " + www.text);
		} else{
			Debug.Log("WWW Error: "+ www.error);
		}    
	}

	//-------------------------------
	//----Configuracion anuncios-----
	//-------------------------------
	public void obtenerConfiguracionAnuncios(string idInstalacionDispositivo){
		// Requests the ad settings for the given installation; Start passes the cached id, and
		// only on the title scene.
		string datos = serializarDatosObtenerConfiguracionAnuncios (idInstalacionDispositivo);

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiObtenerConfiguracionAnuncios;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorObtenerConfiguracionAnuncios (www));
	}

	string serializarDatosObtenerConfiguracionAnuncios(string idInstalacionDispositivo){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Stores the returned probability in DatosPartida. The reply must be a JSON object containing
	/// probabilidadMuestraAnuncio, or the lookup throws.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorObtenerConfiguracionAnuncios(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			if(www.text != null && www.text != string.Empty){
				AES256 aes = new AES256 ();
				string datos = aes.Decrypt(www.text);

				Dictionary<string, object> respuesta = deserializarRespuestaDeServidorObtenerConfiguracionAnuncios(datos);

				string probabilidadAnuncio = respuesta["probabilidadMuestraAnuncio"].ToString();

				// The value is converted from its text form with float.Parse and written to the
				// shared DatosPartida instance.
				DatosPartida.instancia.probabilidadMuestraAnuncio = float.Parse(probabilidadAnuncio);
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}

	Dictionary<string, object> deserializarRespuestaDeServidorObtenerConfiguracionAnuncios(string datos){
		Dictionary<string, object> respuesta = MiniJSON.Json.Deserialize (datos) as Dictionary<string, object>;		

		return respuesta;
	}

	//Actualizar configuracion anuncios
	public void actualizarInstalacionConfiguracionAnuncios(EstructDatosApp estructDatosApp, float probabilidadMuestraAnuncio){
		// The probability is formatted with the invariant culture, so 0.25 is sent as "0.25" on
		// any device locale; it travels as a JSON string.
		string datos = serializarDatosConfiguracionAnuncios (estructDatosApp.idInstalacionDispositivo,probabilidadMuestraAnuncio.ToString(System.Globalization.CultureInfo.InvariantCulture));

		AES256 aes = new AES256 ();
		string datosEnviados = aes.Encrypt (datos);

		string url = SitiosWeb.apiActualizarInstalacionConfiguracionAnuncios;

		WWWForm form = new WWWForm ();
		form.AddField ("txtDatos", datosEnviados);

		WWW www = new WWW (url, form);

		StartCoroutine (recibirRespuestaDeServidorActualizarInstalacionConfiguracionAnuncios (www));
	}

	string serializarDatosConfiguracionAnuncios(string idInstalacionDispositivo,string probabilidadMuestraAnuncio){
		Dictionary<string, object> jsonData = new Dictionary<string, object> ();

		jsonData.Add ("clave", clave);
		jsonData.Add ("idInstalacionDispositivo", idInstalacionDispositivo);
		jsonData.Add ("probabilidadMuestraAnuncio", probabilidadMuestraAnuncio);

		string json = MiniJSON.Json.Serialize (jsonData);

		return json;
	}

	/// <summary>
	/// Only logs the outcome; the stored probability is not changed here.
	/// </summary>
	IEnumerator recibirRespuestaDeServidorActualizarInstalacionConfiguracionAnuncios(WWW www){
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Debug.Log ("Configuracion anuncios enviada!");
		} else {
			Debug.Log ("WWW Error: " + www.error);
		}    
	}
}
