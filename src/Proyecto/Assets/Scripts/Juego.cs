/*
 * Runs the lifecycle of one match as a Unity component: it finds the shared managers, moves the
 * match through states with setEstado and ends it once every human player has finished or
 * withdrawn. setEstado updates the UI and then acts on the new state, using the cambiarEstado
 * coroutine for timed steps: preparation goes to active or tutorial after 3 seconds, and end
 * preparation goes to end of level after 7 seconds. On end preparation it judges victory from
 * components under the first human player's group, according to game type, mode and objective. It
 * then stores best scores and answer totals through AdministradorDatos, shows results through
 * AdministradorUI and sends scores to the online service. Pausing and resuming work by changing
 * Time.timeScale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Juego : MonoBehaviour
{
    /// <summary>
    /// Last state passed to setEstado; the UI is told about every change to it.
    /// </summary>
    private EstadoJuego estadoJuego;
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    private AdministradorUI administradorUI;
    private AdministradorDatos administradorDatos;
    private AdministradorDatosOnline administradorDatosOnline;
    private ConfiguracionPartida configuracionPartida;
    /// <summary>
    /// Player numbers that reached the end, each stored at most once thanks to the Contains checks.
    /// Its count plus the count of withdrawn players is compared with cantidadJugadoresH to detect
    /// the end of the match.
    /// </summary>
    private List<int> listaJugadoresTerminaron;
    private List<int> listaJugadoresRetirados;
    /// <summary>
    /// Lets inicializar run its body once, even when verificarJugadorTermino or
    /// verificarJugadorRetirado is called before Start.
    /// </summary>
    private bool inicializado;
    private Preparacion preparacion;
    /// <summary>
    /// Stays null when the scene has no confetti object; notificarFinJugador checks for null before
    /// using it.
    /// </summary>
    private Confetti confetti;

    void Start()
    {
        inicializar();
    }

    /// <summary>
    /// Looks up all the managers before calling setEstado(Preparacion), because setEstado calls
    /// administradorUI and preparacion right away. The lists are created after that call, which
    /// still works because the coroutine it starts waits 3 seconds before its next step.
    /// </summary>
    private void inicializar()
    {
        if(!inicializado)
        {
            administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
            administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();
            administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
            administradorDatosOnline = administradorBusquedas.getAdministradorDatosOnline().GetComponent<AdministradorDatosOnline>();
            configuracionPartida = gameObject.GetComponent<ConfiguracionPartida>();
            preparacion = gameObject.GetComponent<Preparacion>();
            setEstado(EstadoJuego.Preparacion);
            listaJugadoresTerminaron = new List<int>();
            listaJugadoresRetirados = new List<int>();
            GameObject objetoConfetti = administradorBusquedas.getConfetti();
            if(objetoConfetti != null)
            {
                confetti = objetoConfetti.GetComponent<Confetti>();
            }
            inicializado = true;
        }
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Stores the state, notifies the UI, then runs the action for that state. Tutorial and
    /// FinNivel only update the UI, so the match stays in FinNivel with no further change from this
    /// method.
    /// </summary>
    public void setEstado(EstadoJuego pEstadoJuego)
    {
        estadoJuego = pEstadoJuego;
        administradorUI.actualizarEstado(estadoJuego);

        switch(estadoJuego)
        {
            case EstadoJuego.Preparacion:
                preparacion.iniciarPreparacion();
                // Tutorial matches move to Tutorial instead of Activo. Tutorial has no case in the
                // switch, so Time.timeScale is not reset to 1 there.
                if(DatosPartida.instancia.tipoPartida != ETipoPartida.tutorial)
                {
                    StartCoroutine(cambiarEstado(EstadoJuego.Activo,3));
                }
                else
                {
                    StartCoroutine(cambiarEstado(EstadoJuego.Tutorial,3));
                }                
                break;
            case EstadoJuego.Activo:
                reanudar();
                break;
            case EstadoJuego.EnPausa:
                pausar();
                break;
            case EstadoJuego.PreparacionFinNivel:
                
                // The 7-second transition starts before the evaluation and runs alongside it.
                // WaitForSeconds counts scaled time, so a pause (timeScale 0) during the wait
                // delays FinNivel.
                StartCoroutine(cambiarEstado(EstadoJuego.FinNivel, 7f));
                evaluarCondicionesVictoriaNivelProgresivo();
                break;
            case EstadoJuego.FinNivel:
                break;
        }
    }



    public EstadoJuego getEstado()
    {
        return estadoJuego;
    }

    /// <summary>
    /// Setting timeScale to 0 also freezes any running cambiarEstado waits. Calling it directly,
    /// instead of through setEstado(EnPausa), leaves estadoJuego unchanged.
    /// </summary>
    public void pausar()
    {
        Time.timeScale = 0f;
    }

    public void reanudar()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Sends only in single-player matches with an event code. The per-operation detail of correct
    /// answers comes from the PreguntaNumerica under the first human player's group.
    /// </summary>
    public void enviarPuntuacionEventoAServidor(EModoJuego modoJuego, bool objetivoCompletado, float puntuacion)
    {
        if(DatosPartida.instancia.cantidadJugadores == 1 && DatosPartida.instancia.codigoEvento != String.Empty)
        {
            int idModoJuego = (int) modoJuego;
            GameObject grupoJugador = administradorBusquedas.getGrupoJugadorH1();
            PreguntaNumerica preguntas = grupoJugador.GetComponentInChildren<PreguntaNumerica>();
            administradorDatosOnline.crearPuntuacionEvento(DatosPartida.instancia.codigoEvento, idModoJuego, objetivoCompletado, puntuacion, preguntas.getListaDetalleRespuestasCorrectas());
        }
        
    }

    /// <summary>
    /// Makes up to two requests. The country-specific one is sent only when idPais is 0 or more,
    /// then a global one with "-1" as the country argument. With idPais 5, the requests are "5" and
    /// then "-1"; with idPais -1, only "-1" is sent.
    /// </summary>
    public void obtenerPuntuacionesEventoDeServidor(EModoJuego modoJuego)
    {
        if(DatosPartida.instancia.cantidadJugadores == 1 && DatosPartida.instancia.codigoEvento != String.Empty)
        {
            int idModoJuego = (int) modoJuego;
            // busca puntuaciones por pais
            if(administradorDatos.getDatos().idPais >= 0)
            {
                administradorDatosOnline.obtenerPuntuacionesEvento(DatosPartida.instancia.codigoEvento, idModoJuego, administradorDatos.getDatos().idPais.ToString());
            }            
            // busca puntuaciones globales
            administradorDatosOnline.obtenerPuntuacionesEvento(DatosPartida.instancia.codigoEvento, idModoJuego, (-1).ToString());
        }
        
    }

    /// <summary>
    /// Same as the event version, but keyed by level code and also carrying a difficulty value
    /// supplied by the caller.
    /// </summary>
    public void enviarPuntuacionNivelAServidor(EModoJuego modoJuego, bool objetivoCompletado, float puntuacion, int dificultad)
    {
        if(DatosPartida.instancia.cantidadJugadores == 1 && DatosPartida.instancia.codigoNivel != String.Empty)
        {
            int idModoJuego = (int) modoJuego;
            GameObject grupoJugador = administradorBusquedas.getGrupoJugadorH1();
            PreguntaNumerica preguntas = grupoJugador.GetComponentInChildren<PreguntaNumerica>();
            administradorDatosOnline.crearPuntuacionNivel(DatosPartida.instancia.codigoNivel, idModoJuego, 
                objetivoCompletado, puntuacion, dificultad, preguntas.getListaDetalleRespuestasCorrectas());
        }
    }

    public void obtenerPuntuacionesNivelDeServidor(EModoJuego modoJuego)
    {
        if(DatosPartida.instancia.cantidadJugadores == 1 && DatosPartida.instancia.codigoNivel != String.Empty)
        {
            int idModoJuego = (int) modoJuego;
            // encuentra puntuaciones por pais
            if(administradorDatos.getDatos().idPais >= 0)
            {
                administradorDatosOnline.obtenerPuntuacionesNivel(DatosPartida.instancia.codigoNivel, idModoJuego, administradorDatos.getDatos().idPais.ToString());
            }
            // encuentra puntuaciones globales
            administradorDatosOnline.obtenerPuntuacionesNivel(DatosPartida.instancia.codigoNivel, idModoJuego, (-1).ToString());
        }
    }

    /// <summary>
    /// Infinite mode has no code to check, so sending depends only on there being one player.
    /// </summary>
    public void enviarPuntuacionModoInfinitoAServidor(EModoJuego modoJuego, bool objetivoCompletado, float puntuacion)
    {
        if(DatosPartida.instancia.cantidadJugadores == 1)
        {
            int idModoJuego = (int) modoJuego;
            GameObject grupoJugador = administradorBusquedas.getGrupoJugadorH1();
            PreguntaNumerica preguntas = grupoJugador.GetComponentInChildren<PreguntaNumerica>();
            administradorDatosOnline.crearPuntuacionModoInfinito(idModoJuego, objetivoCompletado, puntuacion, preguntas.getListaDetalleRespuestasCorrectas());
        }
    }

    /// <summary>
    /// Same country-then-global pattern as the other score queries, with no event or level code.
    /// </summary>
    public void obtenerPuntuacionesModoInfinitoDeServidor(EModoJuego modoJuego)
    {
        if(DatosPartida.instancia.cantidadJugadores == 1)
        {
            int idModoJuego = (int) modoJuego;
            // encuentra puntuaciones por pais
            if(administradorDatos.getDatos().idPais >= 0)
            {
                administradorDatosOnline.obtenerPuntuacionesModoInfinito(idModoJuego, administradorDatos.getDatos().idPais.ToString());
            }
            // encuentra puntuaciones globales
            administradorDatosOnline.obtenerPuntuacionesModoInfinito(idModoJuego, (-1).ToString());
        }
    }

    /// <summary>
    /// Confetti fires when the finished list is still empty, which happens on the first finisher.
    /// It fires even if players have already withdrawn. A repeated call for the same player returns
    /// before the end check, so the end sequence is not restarted by duplicates.
    /// </summary>
    public void notificarFinJugador(int numeroJugador)
    {
        if(listaJugadoresTerminaron.Count == 0 && confetti != null)
        {
            confetti.activar();
        }
        if(!listaJugadoresTerminaron.Contains(numeroJugador))
        {
            listaJugadoresTerminaron.Add(numeroJugador);
        }
        else
        {
            return;
        }

        // Example: with cantidadJugadoresH 2, player 1 finishes (1 + 0) and player 2 later
        // withdraws (1 + 1 = 2), which starts PreparacionFinNivel.
        if((listaJugadoresTerminaron.Count + listaJugadoresRetirados.Count) == configuracionPartida.cantidadJugadoresH)
        {
            
            setEstado(EstadoJuego.PreparacionFinNivel);
        }
    }

    /// <summary>
    /// Mirrors notificarFinJugador for withdrawals. The obstacle-collision sound plays only when
    /// this withdrawal is the one that completes the count.
    /// </summary>
    public void notificarJugadorRetirado(int numeroJugador)
    {
        if(!listaJugadoresRetirados.Contains(numeroJugador))
        {
            listaJugadoresRetirados.Add(numeroJugador);
        }
        else
        {
            return;
        }

        if((listaJugadoresTerminaron.Count + listaJugadoresRetirados.Count) == configuracionPartida.cantidadJugadoresH)
        {
            administradorSonidos.playSonidoColisionObstaculo();
            setEstado(EstadoJuego.PreparacionFinNivel);
        }
    }

    /// <summary>
    /// Calls inicializar first so the lists exist even if this runs before Start.
    /// </summary>
    public bool verificarJugadorTermino(int numeroJugador)
    {
        inicializar();
        bool termino = false;
        if(listaJugadoresTerminaron.Contains(numeroJugador))
        {
            termino = true;
        }
        return termino;
    }

    public bool verificarJugadorRetirado(int numeroJugador)
    {
        inicializar();
        bool retiro = false;
        if(listaJugadoresRetirados.Contains(numeroJugador))
        {
            retiro = true;
        }
        return retiro;
    }

    /// <summary>
    /// Waits in scaled time, then switches state. Callers run it with StartCoroutine on this
    /// component.
    /// </summary>
    public IEnumerator cambiarEstado(EstadoJuego estado, float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        setEstado(estado);
        
    }
    
    /// <summary>
    /// Despite its name, handles progresivo, evento and infinito matches, plus tutorial. In carrera
    /// the score is elapsed time; in timeAttack it is points. For any other mode, the score stays 0
    /// and victory false.
    /// </summary>
    private void evaluarCondicionesVictoriaNivelProgresivo()
    {
        bool condicionVictoria = false;
        float puntuacion = 0;
        if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo || 
            DatosPartida.instancia.tipoPartida == ETipoPartida.evento ||
            DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
        {
            GameObject jugador = administradorBusquedas.getGrupoJugadorH1();
            if(DatosPartida.instancia.modoJuego == EModoJuego.carrera)
            {

                ControlTiempoProgresivo tiempoProgresivo = jugador.GetComponentInChildren<ControlTiempoProgresivo>();
                puntuacion = tiempoProgresivo.obtenerTiempoTranscurrido();

                // For the posicion and ninguno objectives, victory needs first place only.
                if(DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.posicion || DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.ninguno)
                {
                    PosicionEnCarrera posicion = jugador.GetComponentInChildren<PosicionEnCarrera>();
                    int posicionActual = posicion.getPosicion();
                    if(posicionActual == 1)
                    {
                        condicionVictoria = true;
                    }
                }
                else if(DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasDoradas)
                {
                    // Gold coins count only when the player is first. With objetivo 3, finishing
                    // first with 2 gold coins is a loss.
                    PosicionEnCarrera posicion = jugador.GetComponentInChildren<PosicionEnCarrera>();
                    int posicionActual = posicion.getPosicion();
                    if(posicionActual == 1)
                    {
                        Competidor competidor = jugador.GetComponentInChildren<Competidor>();
                        int monedasDoradas = competidor.getMonedas();
                        if(monedasDoradas >= DatosPartida.instancia.objetivo)
                        {
                        condicionVictoria = true;
                        }
                    }                
                }
                else if(DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasAzules)
                {
                    PosicionEnCarrera posicion = jugador.GetComponentInChildren<PosicionEnCarrera>();
                    int posicionActual = posicion.getPosicion();
                    if(posicionActual == 1)
                    {
                        Competidor competidor = jugador.GetComponentInChildren<Competidor>();
                        int monedasAzules = competidor.getMonedasAzules();
                        if(monedasAzules >= DatosPartida.instancia.objetivo)
                        {
                            condicionVictoria = true;
                        }
                    }
                }
                else if(DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro)
                {
                    // dueloBlancoNegro is judged the same way as a position objective: first place
                    // wins.
                    PosicionEnCarrera posicion = jugador.GetComponentInChildren<PosicionEnCarrera>();
                    int posicionActual = posicion.getPosicion();
                    if(posicionActual == 1)
                    {
                        condicionVictoria = true;
                    }
                }
            }
            else if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
            {
                ControlPuntuacion controlPuntos = jugador.GetComponentInChildren<ControlPuntuacion>();
                puntuacion = controlPuntos.getPuntuacion();
                // In timeAttack only the vueltas objective can give a win. Example: objetivo 4 and
                // 4 laps completed is a victory, but 3 laps is not.
                if(DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.vueltas)
                {
                    NumeroVuelta vueltaActual = jugador.GetComponentInChildren<NumeroVuelta>();
                    int vueltasCompletadas = vueltaActual.getVueltasCompletadas();
                    if(vueltasCompletadas >= DatosPartida.instancia.objetivo)
                    {
                        condicionVictoria = true;
                    }
                }
            }
            // The result panel is set only for progresivo and evento; infinito matches get no
            // result panel from here.
            if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo || DatosPartida.instancia.tipoPartida == ETipoPartida.evento)
            {
                administradorUI.setResultadoNivel(condicionVictoria,1);
            }
            if(condicionVictoria)
            {
                administradorSonidos.playSonidoCelebracion();
                jugador.GetComponentInChildren<MovimientoRuta>().celebrar();
                // Local scores are saved only after a win; a loss skips the saving.
                if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
                {
                    guardarPuntuacionNivelProgresivo(puntuacion);
                }
                else if(DatosPartida.instancia.tipoPartida == ETipoPartida.evento)
                {
                    guardarPuntuacionEvento(puntuacion);
                }
                else if(DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
                {
                    guardarPuntuacionModoInfinito(puntuacion);
                }
                
            }
            else
            {
                administradorSonidos.playSonidoColisionObstaculo();
                jugador.GetComponentInChildren<MovimientoRuta>().caerGameOver();
            }
            // The best score is read after the save above, so this run's score has already been
            // passed to administradorDatos. A stored value of 0 or less shows nothing.
            if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
            {
                float mejorPuntuacion = administradorDatos.obtenerPuntuacionNivel(DatosPartida.instancia.codigoNivel);
                if(mejorPuntuacion > 0)
                {
                    if(DatosPartida.instancia.modoJuego == EModoJuego.carrera)
                    {
                        administradorUI.setMejorTiempo(mejorPuntuacion,1);
                    }
                    else if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
                    {
                        administradorUI.setMejorPuntuacion(mejorPuntuacion.ToString(),1);
                    }
                }
            }
            if(DatosPartida.instancia.tipoPartida == ETipoPartida.evento)
            {
                float mejorPuntuacion = administradorDatos.obtenerPuntuacionEvento(DatosPartida.instancia.codigoEvento);
                if(mejorPuntuacion > 0)
                {
                    if(DatosPartida.instancia.modoJuego == EModoJuego.carrera)
                    {
                        administradorUI.setMejorTiempo(mejorPuntuacion,1);
                    }
                    else if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
                    {
                        administradorUI.setMejorPuntuacion(mejorPuntuacion.ToString(),1);
                    }
                }
            }
            // Infinite mode's best value comes from getDatosModoInfinito, with no code key.
            if(DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
            {
                float mejorPuntuacion = administradorDatos.getDatosModoInfinito();
                if(mejorPuntuacion > 0)
                {
                    if(DatosPartida.instancia.modoJuego == EModoJuego.carrera)
                    {
                        administradorUI.setMejorTiempo(mejorPuntuacion,1);
                    }
                    else if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
                    {
                        administradorUI.setMejorPuntuacion(mejorPuntuacion.ToString(),1);
                    }
                }
            }
            // Scores go to the server whether the player won or lost; the result travels as
            // objetivoCompletado.
            if(DatosPartida.instancia.modoJuego == EModoJuego.carrera)
            {
                enviarPuntuacionCarreraAServidor(condicionVictoria);
            }
            else if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
            {
                enviarPuntuacionTimeAttackAServidor(condicionVictoria);
            }
        }
        else if(DatosPartida.instancia.tipoPartida == ETipoPartida.tutorial)
        {
            administradorSonidos.playSonidoCelebracion();
            GameObject grupoJugador = administradorBusquedas.getGrupoJugadorH1();
            grupoJugador.GetComponentInChildren<MovimientoRuta>().celebrar();
        }
        // Runs for every game type, including tutorial, so answer totals build up after every
        // match.
        guardarTotalesEnAlmacenamientoLocal();
    }

    /// <summary>
    /// Reads the stored data, adds entries 0 to 3 of the correct-answer detail list to the sum,
    /// subtraction, multiplication and division totals, then writes it back. The list must have at
    /// least four entries. The current control type is saved with the totals.
    /// </summary>
    private void guardarTotalesEnAlmacenamientoLocal()
    {
        GameObject jugador = administradorBusquedas.getGrupoJugadorH1();
        PreguntaNumerica pregunta = jugador.GetComponentInChildren<PreguntaNumerica>();
        EstructDatosApp datos = administradorDatos.getDatos();
        datos.totalSumas += pregunta.getListaDetalleRespuestasCorrectas()[0];
        datos.totalRestas += pregunta.getListaDetalleRespuestasCorrectas()[1];
        datos.totalMultiplicaciones += pregunta.getListaDetalleRespuestasCorrectas()[2];
        datos.totalDivisiones += pregunta.getListaDetalleRespuestasCorrectas()[3];
        datos.tipoControl = administradorUI.getTipoControl();
        administradorDatos.setDatos(datos);
    }

    /// <summary>
    /// Saves the level code, difficulty and score. For timeAttack with a laps objective, the stored
    /// difficulty comes from the laps completed instead of the level's preset difficulty.
    /// </summary>
    private void guardarPuntuacionNivelProgresivo(float puntuacion)
    {
        if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo && DatosPartida.instancia.codigoNivel != String.Empty)
        {
            EstructNivelProgresivoGuardado datos = new EstructNivelProgresivoGuardado();
            datos.codigo = DatosPartida.instancia.codigoNivel;
            datos.dificultad = DatosPartida.instancia.dificultadNivelProgresivo;
            datos.puntuacion = puntuacion;
            if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack && DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.vueltas)
            {
                datos.dificultad = obtenerDificultadSuperadaEnTimeAttack();
            }
            administradorDatos.guardarNivelSuperado(datos);
        }
    }

    /// <summary>
    /// Requires an event code; stores only the code and the score.
    /// </summary>
    private void guardarPuntuacionEvento(float puntuacion)
    {
        if(DatosPartida.instancia.tipoPartida == ETipoPartida.evento && DatosPartida.instancia.codigoEvento != String.Empty)
        {
            EstructEventoGuardado datos = new EstructEventoGuardado();
            datos.codigo = DatosPartida.instancia.codigoEvento;
            datos.puntuacion = puntuacion;
            administradorDatos.guardarEventoSuperado(datos);
        }
    }

    private void guardarPuntuacionModoInfinito(float puntuacion)
    {
        if(DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
        {
            administradorDatos.guardarModoInfinitoSuperado(puntuacion);
        }
    }

    /// <summary>
    /// Maps completed laps against objetivo: exactly objetivo gives 1, one extra lap gives 2, two
    /// extra give 3, three or more extra give 4, and fewer than objetivo gives 0. With objetivo 5:
    /// 5 laps → 1, 6 → 2, 7 → 3, 9 → 4, 4 → 0.
    /// </summary>
    private int obtenerDificultadSuperadaEnTimeAttack()
    {
        int dificultad = 0;
        GameObject jugador = administradorBusquedas.getGrupoJugadorH1();
        NumeroVuelta numeroVuelta = jugador.GetComponentInChildren<NumeroVuelta>();
        int vueltasCompletadas = numeroVuelta.getVueltasCompletadas();
        if(vueltasCompletadas == DatosPartida.instancia.objetivo)
        {
            dificultad = 1;
        }
        else if(vueltasCompletadas == DatosPartida.instancia.objetivo + 1)
        {
            dificultad = 2;
        }
        else if(vueltasCompletadas == DatosPartida.instancia.objetivo + 2)
        {
            dificultad = 3;
        }
        else if(vueltasCompletadas >= DatosPartida.instancia.objetivo + 3)
        {
            dificultad = 4;
        }
        return dificultad;
    }

    /// <summary>
    /// Sends the elapsed race time for evento or progresivo; other game types send nothing from
    /// here. Progress levels send the preset dificultadNivelProgresivo.
    /// </summary>
    public void enviarPuntuacionCarreraAServidor(bool objetivoCompletado)
    {
        GameObject jugadorUnico = administradorBusquedas.getGrupoJugadorH1();
        ControlTiempoProgresivo controlTiempoProgresivo = jugadorUnico.GetComponentInChildren<ControlTiempoProgresivo>();
        if(DatosPartida.instancia.tipoPartida == ETipoPartida.evento)
        {
            enviarPuntuacionEventoAServidor(DatosPartida.instancia.modoJuego, objetivoCompletado, controlTiempoProgresivo.obtenerTiempoTranscurrido());

        }
        else if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
        {
            enviarPuntuacionNivelAServidor(DatosPartida.instancia.modoJuego, objetivoCompletado, 
            controlTiempoProgresivo.obtenerTiempoTranscurrido(), DatosPartida.instancia.dificultadNivelProgresivo);
        }
    }

    /// <summary>
    /// Sends points for evento, progresivo and infinito. For progress levels, difficulty is always
    /// worked out from laps here, whatever the objective type, unlike the local save, which does
    /// this only for the vueltas objective.
    /// </summary>
    public void enviarPuntuacionTimeAttackAServidor(bool objetivoCompletado)
    {
        GameObject jugadorUnico = administradorBusquedas.getGrupoJugadorH1();
        ControlPuntuacion controlPuntuacion = jugadorUnico.GetComponentInChildren<ControlPuntuacion>();
        if(DatosPartida.instancia.tipoPartida == ETipoPartida.evento)
        {
            enviarPuntuacionEventoAServidor(DatosPartida.instancia.modoJuego, objetivoCompletado, controlPuntuacion.getPuntuacion());
        }
        else if(DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
        {
            
            int dificultad = obtenerDificultadSuperadaEnTimeAttack();
            enviarPuntuacionNivelAServidor(DatosPartida.instancia.modoJuego, objetivoCompletado, 
            controlPuntuacion.getPuntuacion(), dificultad);
        }
        else if(DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
        {
            enviarPuntuacionModoInfinitoAServidor(DatosPartida.instancia.modoJuego, objetivoCompletado, controlPuntuacion.getPuntuacion());
        }
    }

}
