using UnityEngine;
using System.Collections.Generic;

/// <summary>Encargado de cargar y habilitar los niveles en la progresión.</summary>
public class AdministradorNiveles : MonoBehaviour {
	public TextAsset datosNiveles; //se asigna en el inspector. el contenido del documento json donde están todos los datos de los niveles
	public Progresion progresion; //se asigna en el inspector
	public List<EstructNivelProgresivo> listaEstructNiveles;
	private AdministradorBusquedas administradorBusquedas;//usada para obtener el administrador de datos
	private AdministradorDatos administradorDatos; //usada para hacer una búsqueda para obtener las configuraciones
	/// <summary>
	/// inicializar can be reached from Start, actualizarDatosPartida or obtenerNivelPorCodigo,
	/// whichever runs first. This flag makes loading happen only once.
	/// </summary>
	private bool inicializado;
	// Use this for initialization
	void Start () {
		inicializar ();
	}
	public void inicializar(){
		if (!inicializado) {
			administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
			administradorDatos = administradorBusquedas.getAdministradorDatos ().GetComponent<AdministradorDatos> ();
			cargarDatosNiveles ();
			cargarDatosGuardados ();
			// The flag is set last, so if loading throws, the next call tries again.
			inicializado = true;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}	
	private void cargarDatosNiveles(){
		//este método carga todos los niveles, osea, todos los niveles de todos los desafíos
		string datosJson = datosNiveles.text;
		List<object> listaNivelesJson = deserializarDatosNiveles (datosJson);
		listaEstructNiveles = new List<EstructNivelProgresivo> ();
		for(int i = 0, total = listaNivelesJson.Count; i < total; i++){
			// Each element must be a JSON object. Every key read below except
			// listaCodigosDificultad is required, and a missing one throws.
			Dictionary<string,object> nivelJson = listaNivelesJson [i] as Dictionary<string,object>;
			EstructNivelProgresivo estructNivel = new EstructNivelProgresivo ();
			estructNivel.codigo = nivelJson ["codigo"].ToString();
			// The integers are cast to the enums with no range check.
			estructNivel.modoJuego = (EModoJuego)System.Convert.ToInt32(nivelJson ["modoJuego"]);
			estructNivel.tipoObjetivo = (ETipoObjetivo)System.Convert.ToInt32(nivelJson ["tipoObjetivo"]);
			estructNivel.objetivo = System.Convert.ToInt32(nivelJson ["objetivo"]);
			estructNivel.codigoPista = nivelJson ["codigoPista"].ToString();
			estructNivel.codigoObjetos = nivelJson ["codigoObjetos"].ToString();
			estructNivel.totalVueltas = System.Convert.ToInt32(nivelJson ["totalVueltas"]);
			estructNivel.dificultad = System.Convert.ToInt32(nivelJson ["dificultad"]);
			estructNivel.incrementarDificultadSegunTiempo = System.Convert.ToBoolean(nivelJson ["incrementarDificultadSegunTiempo"]);
			estructNivel.segundosIncrementoDificultad = System.Convert.ToInt32(nivelJson ["segundosIncrementoDificultad"]);
			estructNivel.suma = System.Convert.ToBoolean(nivelJson ["suma"]);
			estructNivel.resta = System.Convert.ToBoolean(nivelJson ["resta"]);
			estructNivel.multiplicacion = System.Convert.ToBoolean(nivelJson ["multiplicacion"]);
			estructNivel.division = System.Convert.ToBoolean(nivelJson ["division"]);
			estructNivel.dificultadOperaciones = System.Convert.ToInt32(nivelJson ["dificultadOperaciones"]);
			// This key is optional. When it is absent the field keeps its default value.
			if (nivelJson.ContainsKey ("listaCodigosDificultad")) {
				estructNivel.listaCodigosDificultad = nivelJson ["listaCodigosDificultad"].ToString ();
			}
			// Only the carrera mode uses computer players.
			if (estructNivel.modoJuego == EModoJuego.carrera) {
				estructNivel.utilizarJugadoresPC = true;
			} else {
				estructNivel.utilizarJugadoresPC = false;
			}
			listaEstructNiveles.Add (estructNivel);
		}
	}
	private List<object> deserializarDatosNiveles(string datos){
		// The root of the document must be a JSON array. With "as", any other root gives null
		// here.
		List<object> listaNiveles = MiniJSON.Json.Deserialize (datos) as List<object>;
		return listaNiveles;
	}
	/// <summary>
	/// Saved levels are enabled first because habilitarSiguienteNivel reads the dificultadSuperada
	/// values this loop writes.
	/// </summary>
	private void cargarDatosGuardados(){
		List<EstructNivelProgresivoGuardado> datosNiveles = administradorDatos.getDatosNiveles();
		for(int i = 0; i < datosNiveles.Count; i++){
			habilitarNivelEnProgresion (datosNiveles [i].codigo,datosNiveles[i].dificultad);
		}
		//se habilita el siguiente nivel en la lista
		habilitarSiguienteNivel();
	}
	/// <summary>Recibe un código de un nivel, lo busca en la lista de progresión y lo habilita</summary>
	private void habilitarNivelEnProgresion(string codigoNivel,int dificultadSuperada){
		// Only the first level with a matching code, across all tracks, is updated. salir stops
		// the outer loop once the inner break has run.
		bool salir = false;
		for (int j = 0, totalPistas = progresion.getListaProgresionPistas ().Count; j < totalPistas; j++) {
			if (!salir) {
				for (int k = 0, totalNiveles = progresion.getListaProgresionPistas () [j].listaNiveles.Count; k < totalNiveles; k++) {
					if (progresion.getListaProgresionPistas () [j].listaNiveles [k].codigo == codigoNivel) {
						//finalmente encontramos el nivel correspondiente, lo activamos y nos salimos del método
						progresion.getListaProgresionPistas () [j].listaNiveles [k].habilitado = true;
						progresion.getListaProgresionPistas () [j].listaNiveles [k].dificultadSuperada = dificultadSuperada;
						salir = true;
						break;
					}
				}
			}
		}
	}
	//este método habilita el siguinte nivel en cada una de las pistas
	private void habilitarSiguienteNivel(){
		for (int j = 0, totalPistas = progresion.getListaProgresionPistas ().Count; j < totalPistas; j++) {
			for (int k = 0, totalNiveles = progresion.getListaProgresionPistas () [j].listaNiveles.Count; k < totalNiveles; k++) {
				// A dificultadSuperada of 0 or more marks a won level. For example, if level 2 of
				// 5 is won, level 3 is enabled. The last level of a track has no successor to
				// enable.
				if (progresion.getListaProgresionPistas () [j].listaNiveles [k].dificultadSuperada >= 0) {
					//significa que el nivel se ha ganado
					if (k + 1 < progresion.getListaProgresionPistas () [j].listaNiveles.Count) {
						//en este caso solo se puede habilitar el siguiente nivel si aún no se llegó a recorrer toda la lista
						progresion.getListaProgresionPistas () [j].listaNiveles [k + 1].habilitado = true;
					}
				}
			}
		}
	}
	/// <summary>Inicia al DatosPartida con las configuraciones del nivel seleccionado</summary>
	public void actualizarDatosPartida(int indicePista,int indiceDesafio){
		// Makes sure the data is loaded even if this runs before Start.
		inicializar ();
		DatosPartida.instancia.tipoPartida = ETipoPartida.progresivo;
		DatosPartida.instancia.cantidadJugadores = 1;
		DatosPartida.instancia.codigoEvento = string.Empty;
		DatosPartida.instancia.eventoPatrocinado = false;
		DatosPartida.instancia.permitirConfiguracion = false;
		DatosPartida.instancia.utilizarGamePad = false;
		//se obtiene el estructNivel correspondiente al indicePista y al indiceDesafío
		string codigoNivel = progresion.obtenerCodigoNivel(indicePista,indiceDesafio);
		// If no level has this code, a freshly constructed default EstructNivelProgresivo comes
		// back.
		EstructNivelProgresivo estructNivel = obtenerNivelPorCodigo (codigoNivel);
		DatosPartida.instancia.modoJuego = estructNivel.modoJuego;
		DatosPartida.instancia.tipoObjetivo = estructNivel.tipoObjetivo;
		DatosPartida.instancia.objetivo = estructNivel.objetivo;
		DatosPartida.instancia.codigoPista = estructNivel.codigoPista;
		DatosPartida.instancia.codigoObjetos = estructNivel.codigoObjetos;
		DatosPartida.instancia.indiceDesafio = indiceDesafio;
		DatosPartida.instancia.totalVueltas = estructNivel.totalVueltas;
		DatosPartida.instancia.utilizarJugadoresPC = estructNivel.utilizarJugadoresPC;
		DatosPartida.instancia.suma = estructNivel.suma;
		DatosPartida.instancia.resta = estructNivel.resta;
		DatosPartida.instancia.multiplicacion = estructNivel.multiplicacion;
		DatosPartida.instancia.division = estructNivel.division;
		DatosPartida.instancia.dificultad = estructNivel.dificultad;
		DatosPartida.instancia.incrementarDificultadSegunTiempo = estructNivel.incrementarDificultadSegunTiempo;
		DatosPartida.instancia.segundosIncrementoDificultad = estructNivel.segundosIncrementoDificultad;
		DatosPartida.instancia.listaCodigosDificultad = generarListaCodigosDificultad (estructNivel.listaCodigosDificultad);
		DatosPartida.instancia.codigoNivel = codigoNivel;
	}
	public EstructNivelProgresivo obtenerNivelPorCodigo(string codigo){
		inicializar ();
		EstructNivelProgresivo estructNivel = new EstructNivelProgresivo ();
		for (int i = 0, total = listaEstructNiveles.Count; i < total; i++) {
			if (listaEstructNiveles [i].codigo == codigo) {
				estructNivel = listaEstructNiveles [i];
				break;
			}
		}
		return estructNivel;
	}
	public List<string> generarListaCodigosDificultad(string codigos){
		//este método se usa cuando en una partida se incrementa la velocidad gradualmente, pero solo para los niveles,
		//no para el modo Libre, ya que en el modo Libre se utiliza la cantidad de monedas para incrementar la dificultad
		List<string> lista = new List<string> ();
		// Example: "A1, B2 ,C3" gives ["A1","B2","C3"]. Empty entries are kept, so "" gives one
		// empty string.
		string[] codigosSeparados=codigos.Split(new char[]{ ',' });
		for(int i=0,total=codigosSeparados.Length;i<total;i++){
			string codigoBloque=codigosSeparados[i].Trim();
			lista.Add (codigoBloque);
		}
		return lista;
	}
}
