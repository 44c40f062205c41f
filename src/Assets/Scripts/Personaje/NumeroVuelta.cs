/*
 * Tracks a competitor's current lap from the fractional route progress reported by MovimientoRuta,
 * and reacts to lap changes and the end of the race. Each frame in which the game is active or in
 * tutorial, the lap is floor(progress) + 1; in time attack a lap change grants time through
 * ControlTiempoRegresivo. In race mode, passing totalVueltas ends the run. For a human
 * ("JugadorH") this clamps the lap and notifies the position, timer and Juego components. It also
 * disables the question and action panels. Humans also get their lap text written to the UI under
 * their player number.
 */
using UnityEngine;

public class NumeroVuelta : MonoBehaviour {
    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorUI administradorUI;
    private AdministradorSonidos administradorSonidos;    
    private Juego juego;
    private MovimientoRuta movimientoRuta;
    private ControlVueltas controlVueltas;
    private PosicionEnCarrera posicionEnCarrera;
    private PreguntaNumerica pregunta;
    private AnimacionJugador animacionJugador;

    // Atributos privados
    private int numeroVuelta = 1;
    /// <summary>
    /// The lap seen on the previous frame; a difference marks a lap change.
    /// </summary>
    private int numeroVueltaAnterior = 1;
    /// <summary>
    /// Copied once from ControlVueltas in Start.
    /// </summary>
    private int totalVueltas;
    /// <summary>
    /// Progress measured in laps: 2.4 means two laps done and 40% of the third.
    /// </summary>
    private float porcentajeTotalRecorrido;
    /// <summary>
    /// Set only for competitors tagged JugadorH.
    /// </summary>
    private int numeroJugador;
    /// <summary>
    /// Once true, Update does nothing more, so the finish is handled once.
    /// </summary>
    private bool recorridoConcluido;

	// Use this for initialization
	void Start () {        
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        juego = administradorBusquedas.getJuego().GetComponent<Juego>();
        movimientoRuta = GetComponent<MovimientoRuta>();
        posicionEnCarrera = GetComponent<PosicionEnCarrera>();
        // Looked up under the parent, among this object's siblings and their children.
        pregunta = transform.parent.GetComponentInChildren<PreguntaNumerica>();
        animacionJugador = transform.parent.GetComponentInChildren<AnimacionJugador>();

        controlVueltas = administradorBusquedas.getJuego().GetComponent<ControlVueltas>();
        totalVueltas = controlVueltas.getTotalVueltas();

        // A human's parent is named like "Jugador-2"; the number after '-' is the 1-based player
        // number used by the UI and Juego.
        if (tag == "JugadorH") {
            GameObject goPadre = this.transform.parent.gameObject;

            string[] parteNombre = goPadre.name.Split(new char[] { '-' });
            numeroJugador = int.Parse(parteNombre[1]);
        }
        
	}
	
	// Update is called once per frame
	void Update () {
        if (!recorridoConcluido) {
            // Progress is sampled only in these states; otherwise numeroVuelta keeps its last
            // value, and the checks below still run.
            if (juego.getEstado() == EstadoJuego.Activo || juego.getEstado() == EstadoJuego.Tutorial) {
                porcentajeTotalRecorrido = movimientoRuta.getPorcentajeTotalRecorrido();
                // Progress 0.0 to 0.99 is lap 1, 1.0 is lap 2, and 3.2 is lap 4.
                numeroVuelta = Mathf.FloorToInt(porcentajeTotalRecorrido) + 1;

                // Fires on the first frame after crossing a whole number; a jump of two laps in
                // one frame still grants time only once.
                if (numeroVuelta != numeroVueltaAnterior) {
                    if (DatosPartida.instancia.modoJuego == EModoJuego.timeAttack) {
                        ControlTiempoRegresivo regresivo = GetComponent<ControlTiempoRegresivo>();
                        if (regresivo != null) {
                            regresivo.incrementarTiempoPorVuelta();
                        }                        
                    }                                        
                }
                numeroVueltaAnterior = numeroVuelta;
            }
            
            if (DatosPartida.instancia.modoJuego == EModoJuego.carrera) {
                // With 3 total laps, this fires when progress reaches 3.0, that is, lap 4.
                if (numeroVuelta > totalVueltas) {
                    if (tag == "JugadorH") {
                        // Clamped so the UI below shows 3/3 rather than 4/3.
                        numeroVuelta = totalVueltas;

                        posicionEnCarrera.notificarFinJugador();

                        ControlTiempoProgresivo progresivo = gameObject.GetComponent<ControlTiempoProgresivo>();
                        progresivo.detenerCronometro();
                        juego.notificarFinJugador(numeroJugador);
                        // Also called from CaidaAlVacio when a human falls off the course.
                        finalizarParticipacion();

                        if (DatosPartida.instancia.tipoPartida == ETipoPartida.multijugador) {
                            administradorSonidos.playSonidoCelebracion();
                        }

                    } else {
                        // AI competitors only report their finish to the position tracking.
                        posicionEnCarrera.notificarFinJugador();
                    }
                    if (DatosPartida.instancia.tipoPartida == ETipoPartida.multijugador) {
                        movimientoRuta.celebrar();
                    }                    
                    // Set for every finisher so this block runs only once.
                    recorridoConcluido = true;
                }

                if (tag == "JugadorH") {
                    // Rewritten every frame as, for example, "Lap: 2/3", using the label from the
                    // current language strings.
                    administradorUI.setNumeroVuelta(AdministradorStrings.instancia.estructLenguaje.lap + ": " + numeroVuelta.ToString() + "/" + totalVueltas.ToString(), numeroJugador);
                }

            } else if (DatosPartida.instancia.modoJuego == EModoJuego.timeAttack) {
                if (tag == "JugadorH") {
                    // Shows completed laps, numeroVuelta - 1. Progressive games show them against
                    // the target, as in "Laps: 2/5"; other games show the count alone.
                    if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
                        administradorUI.setNumeroVuelta(AdministradorStrings.instancia.estructLenguaje.lap + "s: " + (numeroVuelta - 1).ToString() + "/" + DatosPartida.instancia.objetivo.ToString(), numeroJugador);
                    else
                        administradorUI.setNumeroVuelta(AdministradorStrings.instancia.estructLenguaje.lap + "s: " + (numeroVuelta - 1).ToString(), numeroJugador);
                }
            }
            
        }
        
        
	}

    public void finalizarParticipacion() {
        // Stops new questions for this competitor, then closes this player's question and action
        // panels.
        pregunta.generarPreguntas = false;
        administradorUI.deshabilitarPanelPreguntas(numeroJugador);
        administradorUI.deshabilitarPanelAcciones(numeroJugador);
    }

    public int getVueltasCompletadas() {
        return numeroVuelta-1;
    }
}
