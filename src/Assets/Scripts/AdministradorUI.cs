/*
 * Builds and updates the per-player race HUD and game-over panels. Almost every public method
 * first calls inicializar. On its first call, inicializar finds the managers, collects the
 * numbered player and game-over panels under the canvas, builds one EstructUIJugador per player
 * through asignarUIJugador, and applies the one- or two-hand layout. Later calls reuse that cached
 * state. Callers pass 1-based player numbers, which each method turns into a 0-based list index.
 * actualizarEstado shows or hides the registered UI objects for each game state, skipping objects
 * excluded in gamepad mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdministradorUI : MonoBehaviour {

    /// <summary>
    /// asignarUIJugador overwrites this from DatosPartida before inicializar reads it, so the
    /// shared game data, not the inspector, picks the layout branch.
    /// </summary>
    public bool utilizarGamePad;

    public GameObject canvas;
    public GameObject btnPausa;
    public GameObject panelResultados;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorDatos administradorDatos;

    /// <summary>
    /// The three player lists share one index: entry 0 is player 1 in each.
    /// </summary>
    private List<GameObject> listaPanelesJugadores;
    private List<GameObject> listaPanelesGameOver;
    private List<EstructUIJugador> listaEstructUIJugadores;

    /// <summary>
    /// Holds the answer-button panel of the player being processed; asignarUIJugador reassigns it
    /// on every loop pass.
    /// </summary>
    private GameObject panelBotones;
    /// <summary>
    /// Guards inicializar so the scene lookups run until it succeeds once.
    /// </summary>
    private bool inicializado;

    private ConfiguracionPartida configuracionPartida;

    // Lista cambio de estado
    public List<EstructUIEstado> listaUiEstado;
    /// <summary>
    /// Rebuilt by asignarUIJugador. In gamepad mode it holds each action panel, so actualizarEstado
    /// never reactivates them.
    /// </summary>
    public List<GameObject> listaExcluirUI;
    /// <summary>
    /// Number of answer buttons looked up per player: BtnRespuesta-01 through BtnRespuesta-04.
    /// </summary>
    public const int totalOpciones = 4;

    public Color colorNormalMonedasDoradas;
    public Color colorMaxMonedasDoradas;

    public Color colorNormalMonedasAzules;
    public Color colorMaxMonedasAzules;

    /// <summary>
    /// The anchors of player 1's question and action panels are copied from whichever layout
    /// transform matches the control type.
    /// </summary>
    public GameObject panelPreguntaJugador1;
    public Transform golayoutPanelPregunta1Mano;
    public Transform golayoutPanelPregunta2Manos;

    public GameObject panelAccionesJugador1;
    public Transform golayoutPanelAcciones1Mano;
    public Transform golayoutPanelAcciones2Manos;

    /// <summary>
    /// 0 means one-hand layout and 1 means two-hand layout; it stays at the default 0 when a
    /// gamepad is used.
    /// </summary>
    private int tipoControl;

    private void Start () {
    }

    private void inicializar() {
        if (!inicializado) {
            administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
            configuracionPartida = administradorBusquedas.getJuego().GetComponent<ConfiguracionPartida>();

            EstructDatosApp estructDatosApp = administradorDatos.getDatos();
            
            // Must run before cantidadJugadoresH is read below.
            configuracionPartida.inicializar();
            
            // Llenar lista de paneles de jugador //
            GameObject panelJugadores = canvas.transform.Find("PanelJugadores").gameObject;
            listaPanelesJugadores = new List<GameObject>();
            // Stops at the first missing panel. With 3 players but only PanelJugador-01 and -02 in
            // the scene, the list holds 2 panels.
            for (int i = 0; i < configuracionPartida.cantidadJugadoresH; i++) {
                // Names are 1-based and zero-padded: i = 0 looks for "PanelJugador-01".
                if (panelJugadores.transform.Find("PanelJugador-" + (i + 1).ToString("00")) != null) {
                    GameObject panelJugador = panelJugadores.transform.Find("PanelJugador-" + (i + 1).ToString("00")).gameObject;
                    listaPanelesJugadores.Add(panelJugador);
                } else {
                    // No encontró el panel
                    break;
                }
            }
            
            // Llenar lista de paneles de gameover //
            GameObject panelesGameOver = canvas.transform.Find("PanelesGameOver").gameObject;
            listaPanelesGameOver = new List<GameObject>();
            // Filled independently of the player panels, so the two lists can end up with
            // different lengths.
            for (int i = 0; i < configuracionPartida.cantidadJugadoresH; i++) {
                if (panelesGameOver.transform.Find("PanelGameOver-" + (i + 1).ToString("00")) != null) {
                    GameObject panelGameOver = panelesGameOver.transform.Find("PanelGameOver-" + (i + 1).ToString("00")).gameObject;
                    listaPanelesGameOver.Add(panelGameOver);
                } else {
                    // No encontró el panel
                    break;
                }
            }
            
            // Needs listaPanelesJugadores filled above, since it walks that list.
            asignarUIJugador();

            // Controles Gamepad
            if (utilizarGamePad) {

                // Controles mobile
            } else{
                // Any stored value other than 0 or 1 falls back to the one-hand layout.
                if (estructDatosApp.tipoControl == 0) { //1 mano
                cambiarAControl1Mano();
                }
                else if (estructDatosApp.tipoControl == 1) { //2 manos
                    cambiarAControl2Manos();
                } else {
                    cambiarAControl1Mano();
                }
            }
            
            // Set only after every step above, so a lookup that throws leaves the flag false and
            // the next call tries again.
            inicializado = true;
        }
    }

    /// <summary>
    /// Rebuilds the per-player label references and the exclusion list from scratch, and switches
    /// each player between gamepad and touch buttons. Each player panel must contain the named
    /// children below; a missing child makes .gameObject throw.
    /// </summary>
    public void asignarUIJugador() {
        listaEstructUIJugadores = new List<EstructUIJugador>();
        listaExcluirUI = new List<GameObject>();
        utilizarGamePad = DatosPartida.instancia.utilizarGamePad;

        for (int idPanelJugador = 0; idPanelJugador < listaPanelesJugadores.Count; idPanelJugador++) {
            GameObject panelBotonesMobile = listaPanelesJugadores[idPanelJugador].transform.Find("PanelPregunta").transform.Find("PanelBotones-Mobile").gameObject;
            GameObject panelBotonesGamePad = listaPanelesJugadores[idPanelJugador].transform.Find("PanelPregunta").transform.Find("PanelBotones-GamePad").gameObject;

            GameObject panelAcciones = listaPanelesJugadores[idPanelJugador].transform.Find("PanelAcciones").gameObject;
            
            if (utilizarGamePad) {
                panelBotonesGamePad.SetActive(true);
                panelBotonesMobile.SetActive(false);
                panelBotones = panelBotonesGamePad;

                // With a gamepad, the touch action panel is hidden and excluded so state changes
                // cannot show it again.
                panelAcciones.SetActive(false);
                listaExcluirUI.Add(panelAcciones);
            }
            else {
                panelBotonesGamePad.SetActive(false);
                panelBotonesMobile.SetActive(true);
                panelBotones = panelBotonesMobile;
                panelAcciones.SetActive(true);

            }

            EstructUIJugador estructUIJugador = new EstructUIJugador();

            estructUIJugador.listaBtnOpciones = new List<GameObject>();
            // The buttons come from whichever button panel was picked above, so gamepad and touch
            // use the same index order.
            for (int i = 0; i < totalOpciones; i++) {
                estructUIJugador.listaBtnOpciones.Add(panelBotones.transform.Find("BtnRespuesta-" + (i + 1).ToString("00")).gameObject);
            }

            estructUIJugador.lblPregunta = listaPanelesJugadores[idPanelJugador].transform.Find("PanelPregunta").transform.Find("PanelTextoPregunta").transform.Find("LblPregunta").gameObject;
            // Result labels live in the shared results panel, one per player, named by the 1-based
            // player number.
            estructUIJugador.lblRespuestasCorrectas = panelResultados.transform.Find("LblResultados-" + (idPanelJugador + 1).ToString("00")).gameObject;

            /// Indicadores ///
            estructUIJugador.lblPuesto = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("TxtPuesto").gameObject;
            estructUIJugador.lblNumeroVuelta = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("TxtNumeroVuelta").gameObject;
            estructUIJugador.lblMonedas = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("PanelMonedas").transform.Find("TxtMonedas").gameObject;
            estructUIJugador.lblMonedasAzules = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("PanelMonedasAzules").transform.Find("TxtMonedas").gameObject;
            estructUIJugador.lblPuntuacion = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("TxtPuntuacion").gameObject;

            estructUIJugador.lblTiempoTranscurrido = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("TxtTiempoTranscurrido").gameObject;

            estructUIJugador.lblPreparacion = listaPanelesJugadores[idPanelJugador].transform.Find("PanelPreparacion").transform.Find("LblPreparacion").gameObject;
            estructUIJugador.lblPreparacionFin = listaPanelesJugadores[idPanelJugador].transform.Find("PanelPreparacionFin").transform.Find("LblPreparacionFin").gameObject;

            estructUIJugador.panelNeurometro = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("PanelNeurometro").gameObject;
            // && binds tighter than ||. Single-player modes, and multiplayer with one player, swap
            // to the PanelNeurometro-01 variant and hide the default.
            if (DatosPartida.instancia.tipoPartida != ETipoPartida.multijugador || DatosPartida.instancia.tipoPartida == ETipoPartida.multijugador && DatosPartida.instancia.cantidadJugadores == 1) {
                estructUIJugador.panelNeurometro.SetActive(false);
                estructUIJugador.panelNeurometro = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("PanelNeurometro-01").gameObject;
            } else {
                // With several players the default meter is kept and the -01 variant, if present,
                // is hidden.
                Transform panelNeurometro01Transform = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("PanelNeurometro-01");
                if (panelNeurometro01Transform != null) {
                    panelNeurometro01Transform.gameObject.SetActive(false);
                }
            }

            listaEstructUIJugadores.Add(estructUIJugador);

            // Panel monedas azules
            GameObject panelMonedasAzules = listaPanelesJugadores[idPanelJugador].transform.Find("PanelIndicadores").transform.Find("PanelMonedasAzules").gameObject;

            // The blue-coin counter is visible only in progressive games whose objective is blue
            // coins; in every other case it is hidden.
            if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo) {
                if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasAzules) {
                     panelMonedasAzules.SetActive(true);
                } else {
                    panelMonedasAzules.SetActive(false);
                }
            } else {
                panelMonedasAzules.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves only player 1's question and action panels by copying anchor min and max from the
    /// one-hand layout rects. Offsets are left unchanged.
    /// </summary>
    public void cambiarAControl1Mano() {
        RectTransform rtLayoutPregunta = golayoutPanelPregunta1Mano.GetComponent<RectTransform>();
        RectTransform rtPanelPregunta = panelPreguntaJugador1.GetComponent<RectTransform>();
        rtPanelPregunta.anchorMin = rtLayoutPregunta.anchorMin;
        rtPanelPregunta.anchorMax = rtLayoutPregunta.anchorMax;

        RectTransform rtLayoutAcciones = golayoutPanelAcciones1Mano.GetComponent<RectTransform>();
        RectTransform rtPanelAcciones = panelAccionesJugador1.GetComponent<RectTransform>();
        rtPanelAcciones.anchorMin = rtLayoutAcciones.anchorMin;
        rtPanelAcciones.anchorMax = rtLayoutAcciones.anchorMax;

        tipoControl = 0;
    }

    /// <summary>
    /// Same as cambiarAControl1Mano but uses the two-hand layout rects and records type 1.
    /// </summary>
    public void cambiarAControl2Manos() {
        RectTransform rtLayoutPregunta = golayoutPanelPregunta2Manos.GetComponent<RectTransform>();
        RectTransform rtPanelPregunta = panelPreguntaJugador1.GetComponent<RectTransform>();
        rtPanelPregunta.anchorMin = rtLayoutPregunta.anchorMin;
        rtPanelPregunta.anchorMax = rtLayoutPregunta.anchorMax;

        RectTransform rtLayoutAcciones = golayoutPanelAcciones2Manos.GetComponent<RectTransform>();
        RectTransform rtPanelAcciones = panelAccionesJugador1.GetComponent<RectTransform>();
        rtPanelAcciones.anchorMin = rtLayoutAcciones.anchorMin;
        rtPanelAcciones.anchorMax = rtLayoutAcciones.anchorMax;

        tipoControl = 1;
    }

    private void Update () {
		
	}

    /// <summary>
    /// tiempo is in seconds and is converted to milliseconds before formatting. The same string
    /// goes to the HUD and to the player's game-over panel.
    /// </summary>
    public void asignarTiempoProgresivo(float tiempo, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        string tiempoConvertido = convertirMilisegundosAMinutosSegundosMilisegundos(tiempo * 1000f).PadLeft(6, ' ');
        listaEstructUIJugadores[jugadorEnArreglo].lblTiempoTranscurrido.GetComponent<Text>().text = tiempoConvertido;

        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.setTiempo(tiempoConvertido);
    }

    /// <summary>
    /// Splits milliseconds into minutes, seconds and hundredths. For example, 83456.7 gives 1
    /// minute, 23456 % 60000 / 1000 = 23 seconds and 456 / 10 = 45 hundredths, formatted as
    /// "01'23''45".
    /// </summary>
    public string convertirMilisegundosAMinutosSegundosMilisegundos(float totalMilisegundos) {
        
        // Se pasa de float a int para que se parta sin comas
        int minutos = ((int)totalMilisegundos) / 60000;
        int segundos = ((int)(totalMilisegundos % 60000)) / 1000;
        int centesimasDeSegundo = ((int)(totalMilisegundos % 1000)) / 10;

        string resultado = minutos.ToString("00") + "'" + segundos.ToString("00") + "''" + centesimasDeSegundo.ToString("00");
        return resultado;
    }

    /// <summary>
    /// Answer i goes to button i, so the list may hold at most totalOpciones entries. Buttons past
    /// the list length keep their old text.
    /// </summary>
    public void asignarOpciones(List<int> listaRespuestas, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        for (int i = 0; i < listaRespuestas.Count; i++) {
            listaEstructUIJugadores[jugadorEnArreglo].listaBtnOpciones[i].GetComponentInChildren<Text>().text = listaRespuestas[i].ToString();
        }
    }

    public void mostrarPregunta(string pregunta, int jugador, Color color) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        listaEstructUIJugadores[jugadorEnArreglo].lblPregunta.GetComponent<Text>().text = pregunta;
        listaEstructUIJugadores[jugadorEnArreglo].lblPregunta.GetComponent<Text>().color = color;
    }

    /// <summary>
    /// Acts on whichever meter panel asignarUIJugador chose for this player.
    /// </summary>
    public void ingresarAciertoNeurometro(int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        listaEstructUIJugadores[jugadorEnArreglo].panelNeurometro.GetComponent<PanelNeurometro>().ingresarAcierto();
    }

    public void ingresarErrorNeurometro(int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        listaEstructUIJugadores[jugadorEnArreglo].panelNeurometro.GetComponent<PanelNeurometro>().ingresarError();
    }

    /// <summary>
    /// Appends one wrong-answer entry, the expected solution and the player's answer, to this
    /// player's game-over panel.
    /// </summary>
    public void agregarSolucionEquivocacion(string solucionEquivocacion, string respuestaJugador, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.agregarRespuestaIncorrecta(solucionEquivocacion, respuestaJugador);
    }

    public void setRespuestasCorrectas(string respuestasCorrectas, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.setRespuestasCorrectas(respuestasCorrectas);
    }

    public void setDetalleRespuestasCorrectas(List<int> listaDetalleRespuestasCorrectas, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.setDetalleRespuestasCorrectas(listaDetalleRespuestasCorrectas);
    }

    public void setRespuestasIncorrectas(string respuestasIncorrectas, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.setRespuestasIncorrectas(respuestasIncorrectas);
    }

    /// <summary>
    /// The position is written to both the live HUD label and the game-over panel.
    /// </summary>
    public void setPosicionEnCarrera(string puesto, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        listaEstructUIJugadores[jugadorEnArreglo].lblPuesto.GetComponent<Text>().text = puesto;

        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.setPuesto(puesto);
    }

    public void setNumeroVuelta(string numeroVuelta, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        listaEstructUIJugadores[jugadorEnArreglo].lblNumeroVuelta.GetComponent<Text>().text = numeroVuelta;
    }

    /// <summary>
    /// The max flag switches the label between the normal and maximum gold colours; the text is
    /// prefixed with "x ".
    /// </summary>
    public void setMonedas(string monedas, bool max, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;

        listaEstructUIJugadores[jugadorEnArreglo].lblMonedas.GetComponent<Text>().text = "x " + monedas;

        if (max) {
            listaEstructUIJugadores[jugadorEnArreglo].lblMonedas.GetComponent<Text>().color = colorMaxMonedasDoradas;
        }
        else {
            listaEstructUIJugadores[jugadorEnArreglo].lblMonedas.GetComponent<Text>().color = colorNormalMonedasDoradas;
        }
    }

    public void setMonedasAzules(string monedasAzules, bool max, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;

        // The total is fixed at 8 in the text, so "3" is shown as "x 3/8".
        listaEstructUIJugadores[jugadorEnArreglo].lblMonedasAzules.GetComponent<Text>().text = "x " + monedasAzules + "/8";

        if (max) {
            listaEstructUIJugadores[jugadorEnArreglo].lblMonedasAzules.GetComponent<Text>().color = colorMaxMonedasAzules;
        } else {
            listaEstructUIJugadores[jugadorEnArreglo].lblMonedasAzules.GetComponent<Text>().color = colorNormalMonedasAzules;
        }
    }

    public void setPuntuacion(string puntuacion, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        listaEstructUIJugadores[jugadorEnArreglo].lblPuntuacion.GetComponent<Text>().text = puntuacion;

        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        panelGameOver.setPuntuacion(puntuacion);
    }

    public void setMejorPuntuacion(string mejorPuntuacion, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;

        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        // The localized best-score label is prefixed, giving text such as "<bestScore>: 1200".
        panelGameOver.setMejorPuntuacion(AdministradorStrings.instancia.estructLenguaje.bestScore + ": " + mejorPuntuacion);
    }

    /// <summary>
    /// mejorTiempo is in seconds, formatted the same way as asignarTiempoProgresivo, and placed in
    /// the game-over panel's best-score slot.
    /// </summary>
    public void setMejorTiempo(float mejorTiempo, int jugador) {
        inicializar();
        int jugadorEnArreglo = jugador - 1;

        PanelGameOver panelGameOver = listaPanelesGameOver[jugadorEnArreglo].GetComponent<PanelGameOver>();
        string tiempoConvertido = convertirMilisegundosAMinutosSegundosMilisegundos(mejorTiempo * 1000f);
        panelGameOver.setMejorPuntuacion(AdministradorStrings.instancia.estructLenguaje.bestTime + ": " + tiempoConvertido);
    }

    /// <summary>
    /// Writes the localized cleared or failed text into the end-of-preparation label.
    /// </summary>
    public void setResultadoNivel(bool nivelCompletado, int jugador) {
        print("Set resultado nivel");
        inicializar();
        int jugadorEnArreglo = jugador - 1;
        string nivelTexto = string.Empty;
        if (nivelCompletado) {
            nivelTexto = AdministradorStrings.instancia.estructLenguaje.levelCleared;
        } else {
            nivelTexto = AdministradorStrings.instancia.estructLenguaje.levelFailed;
        }

        listaEstructUIJugadores[jugadorEnArreglo].lblPreparacionFin.GetComponent<Text>().text = nivelTexto;
    }

    /// <summary>
    /// Does not call inicializar, so the game-over list must already be built. Only the first
    /// player's game-over panel receives the table.
    /// </summary>
    public void setListaPuntuaciones(List<EstructPuntuacion> listaPuntuaciones, string idPais) {
        PanelGameOver panelGameOver = listaPanelesGameOver[0].GetComponent<PanelGameOver>();
        panelGameOver.setPuntuaciones(listaPuntuaciones, idPais);
    }

    /// <summary>
    /// Does not call inicializar. Each entry's puntuacion must parse as seconds and is replaced in
    /// place with the formatted time, for example "83.4567" becomes "01'23''45", so the caller's
    /// entries are changed.
    /// </summary>
    public void setListaTiempos(List<EstructPuntuacion> listaTiempos, string idPais) {

        for (int i = 0; i < listaTiempos.Count; i++) {
            float tiempoSegundos = float.Parse(listaTiempos[i].puntuacion);
            listaTiempos[i].puntuacion = convertirMilisegundosAMinutosSegundosMilisegundos(tiempoSegundos * 1000f);
        }

        PanelGameOver panelGameOver = listaPanelesGameOver[0].GetComponent<PanelGameOver>();
        panelGameOver.setPuntuaciones(listaTiempos, idPais);
    }

    /// <summary>
    /// Each registered object is shown only if its state list contains estadoJuego and it is not
    /// excluded; otherwise it is hidden, so an object with an empty state list is always hidden.
    /// </summary>
    public void actualizarEstado(EstadoJuego estadoJuego) {
        inicializar();

        for (int i = 0; i < listaUiEstado.Count; i++) {

            bool activarControl = false;

            for (int j = 0; j < listaUiEstado[i].listaEstados.Count; j ++) {
                if (listaUiEstado[i].listaEstados[j] == estadoJuego) {
                    if (!listaExcluirUI.Contains(listaUiEstado[i].ui)) {
                        activarControl = true;
                    }
                }
            }

            listaUiEstado[i].ui.SetActive(activarControl);
        }
    }

    /// <summary>
    /// Does not call inicializar; numeroJugador is 1-based.
    /// </summary>
    public void deshabilitarPanelPreguntas(int numeroJugador) {
        listaPanelesJugadores[numeroJugador - 1].transform.Find("PanelPregunta").gameObject.SetActive(false);
    }

    public void deshabilitarPanelAcciones(int numeroJugador) {
        listaPanelesJugadores[numeroJugador - 1].transform.Find("PanelAcciones").gameObject.SetActive(false);
    }

    /// <summary>
    /// Every player gets the same preparation text.
    /// </summary>
    public void setPreparacion(string texto) {
        inicializar();
        for (int i = 0; i < listaEstructUIJugadores.Count; i++) {
            listaEstructUIJugadores[i].lblPreparacion.GetComponent<Text>().text = texto;
        }
    }

    /// <summary>
    /// Returns a new list on each call, ordered by player, holding each player's PanelAcciones.
    /// </summary>
    public List<GameObject> getListaPanelesAcciones() {
        inicializar();

        List<GameObject> lista = new List<GameObject>();
        for (int i = 0; i < listaPanelesJugadores.Count; i++) {
            lista.Add(listaPanelesJugadores[i].transform.Find("PanelAcciones").gameObject);
        }

        return lista;
    }

    /// <summary>
    /// Same as getListaPanelesAcciones but collects each player's PanelPregunta.
    /// </summary>
    public List<GameObject> getListaPanelesPregunta() {
        inicializar();

        List<GameObject> lista = new List<GameObject>();
        for (int i = 0; i < listaPanelesJugadores.Count; i++) {
            lista.Add(listaPanelesJugadores[i].transform.Find("PanelPregunta").gameObject);
        }

        return lista;
    }

    /// <summary>
    /// Returns 0 or 1, as set by the layout methods; it stays 0 in gamepad mode.
    /// </summary>
    public int getTipoControl() {
        inicializar();
        return tipoControl;
    }
}
