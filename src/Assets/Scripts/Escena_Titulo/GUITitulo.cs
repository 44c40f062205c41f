/*
 * Runs the title menu. Start gets the sound manager through the scene's AdministradorBusquedas and
 * shows the title dialog. Each button stores the match settings it needs in DatosPartida, then
 * starts the abrirEscena coroutine. The cargandoNivel flag is shared by every button, so only the
 * first scene request goes ahead. Other code calls the habilitar methods and
 * verificarEventosNuevos to unlock buttons and show the new-events label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>Menú del título: saluda al jugador y abre cada modo del juego.</summary>
public class GUITitulo : MonoBehaviour {
	public Button btnEventos;//se habilita cuando el servidor entrega eventos
	public Button btnTimeAttack;
	public Text lblEventosNuevos;
	public DialogosTitulo dialogosTitulo;
	public PanelLoading panelLoading;

	/// <summary>
	/// abrirEscena sets this on its first call and nothing here clears it, so every later button
	/// press in this scene does nothing.
	/// </summary>
	private bool cargandoNivel;
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;

	// Use this for initialization
	void Start () {
		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();

		dialogosTitulo.mostrarDialogo ();
	}

	public void habilitarBtnTimeAttack(){
		btnTimeAttack.interactable = true;
	}

	public void habilitarBtnEventos(){
		btnEventos.interactable = true;
	}

	/// <summary>Muestra la etiqueta de nuevo cuando hay eventos que el jugador aún no ha superado</summary>
	public void verificarEventosNuevos(EstructEventos estructEventos){
		// Example: saved codes {A} and sponsored events {A, B} leave B unmatched, so the label is
		// shown; with no sponsored events it stays hidden.
		List<EstructEventoGuardado> eventosGuardados = OperacionesDatos.getDatosEventosGuardados ();
		bool hayNuevos = false;
		for (int i = 0; i < estructEventos.listaEventosPatrocinados.Count; i++) {
			string codigo = estructEventos.listaEventosPatrocinados [i].codigo;
			if (!eventosGuardados.Exists (e => e.codigo == codigo)) {
				hayNuevos = true;
			}
		}
		lblEventosNuevos.gameObject.SetActive (hayNuevos);
		lblEventosNuevos.text = AdministradorStrings.instancia.estructLenguaje.new1;
	}

	public void btnConfiguracion_Click(){
		// The coroutine is started by its name as a string, so renaming abrirEscena breaks every
		// button without a compile error.
		StartCoroutine ("abrirEscena", Escenas.configuracion);
	}

	public void btnJugar_Click(){
		StartCoroutine ("abrirEscena", Escenas.seleccionNivel);
	}

	public void btnEventos_Click(){
		// Sponsored events are always entered as one player, so the mode and player count are
		// fixed before the selection scene opens.
		DatosPartida.instancia.eventoPatrocinado = true;
		DatosPartida.instancia.tipoPartida = ETipoPartida.evento;
		DatosPartida.instancia.cantidadJugadores = 1;
		StartCoroutine ("abrirEscena", Escenas.seleccionEvento);
	}

	public void btnTienda_Click(){
		StartCoroutine ("abrirEscena", Escenas.tienda);
	}

	public void btnMultijugador_Click(){
		StartCoroutine ("abrirEscena", Escenas.seleccionNivelMulti);
	}

	public void btnVerificarControles_Click(){
		StartCoroutine ("abrirEscena", Escenas.verificarControles);
	}

	//modo infinito: carrera contra el tiempo sin fin en la primera pista
	public void btnTimeAttack_Click(){
		// Every setting is written here, replacing values left by an earlier menu choice; the
		// track and object codes fix the run to one track with all four operations.
		DatosPartida.instancia.tipoPartida = ETipoPartida.infinito;
		DatosPartida.instancia.modoJuego = EModoJuego.timeAttack;
		//objetivo de 0 vueltas: Juego da por alcanzada la corrida de time attack al acabar el tiempo y guarda su puntuación
		DatosPartida.instancia.tipoObjetivo = ETipoObjetivo.vueltas;
		DatosPartida.instancia.objetivo = 0;
		DatosPartida.instancia.cantidadJugadores = 1;
		DatosPartida.instancia.codigoPista = "R-001";
		DatosPartida.instancia.codigoObjetos = "R-001-Obj-001";
		DatosPartida.instancia.utilizarJugadoresPC = false;
		DatosPartida.instancia.suma = true;
		DatosPartida.instancia.resta = true;
		DatosPartida.instancia.multiplicacion = true;
		DatosPartida.instancia.division = true;
		DatosPartida.instancia.dificultad = 1;
		DatosPartida.instancia.eventoPatrocinado = false;
		DatosPartida.instancia.codigoEvento = string.Empty;
		DatosPartida.instancia.codigoNivel = string.Empty;
		StartCoroutine ("abrirEscena", Escenas.seleccionPersonaje);
	}

	private IEnumerator abrirEscena(string nombreEscena){
		if (!cargandoNivel){
			cargandoNivel = true;
			if (panelLoading != null){
				panelLoading.mostrar();
			}
			administradorSonidos.playSonidoGUIBtn();
			// A zero wait still resumes on a later frame, so the loading panel shown above can be
			// drawn before LoadScene runs.
			yield return new WaitForSeconds(0.0f);
			SceneManager.LoadScene(nombreEscena);
		}
	}
}
