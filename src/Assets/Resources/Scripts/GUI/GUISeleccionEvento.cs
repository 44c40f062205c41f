/*
 * Builds the sponsored-events screen: a fixed set of scene panels is filled from the public event
 * list held by AdministradorDatosOnline, and each panel's button maps back to its event through
 * the panel's index. Start orders the panels by that index and hides them. Update then polls until
 * the online data has arrived and the sponsored-event flag is set, and in that state it fills in
 * texts, colours and icons, sizes the scroll container and applies banner textures from
 * ConjuntoImagenesCargadas. Playing an event copies its whole configuration into the DatosPartida
 * singleton and, after any required registration, loads character selection through a coroutine
 * that blocks repeated loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GUISeleccionEvento : MonoBehaviour 
{
    // UI INTERFAZ
    public Text lblTitulo;
    public Text lblPublicos;
    public Text lblPrivados;

    public GameObject contenedorPanelesEventos;
    public IconosDesafio iconosDesafio;

    public PanelLoading panelLoading;

    // CAMBIO DE ESCENA
    private bool cargandoNivel;

    // SCRIPTS AUXILIARES
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    private AdministradorDatosOnline administradorDatosOnline;
    private AdministradorDatos administradorDatos;

    // CONTROL DATOS
    private bool datosAsignados;
    /// <summary>
    /// While this is false, Update applies banner textures again on every frame, so a banner that
    /// finishes loading later is picked up on a following frame.
    /// </summary>
    private bool imagenesAsignadas;

    // INSCRIPCION
    public GUIInscripcionEvento guiInscripcionEvento;

    /// <summary>
    /// Panels are indexed by their own getIndice value, not by their order in the hierarchy, so
    /// slot i always shows event i of the sponsored list, which the button handlers rely on. Start
    /// reassigns the array, so any contents set in the inspector are replaced.
    /// </summary>
    public PanelEventoPatrocinado[] arrPanelEventoPatrocinado;

    // Use this for initialization
    void Start () 
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        administradorDatosOnline = administradorBusquedas.getAdministradorDatosOnline().GetComponent<AdministradorDatosOnline>();
        administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
        // The array is sized to the child count, so the getIndice values of the children must be
        // distinct and run from 0 to childCount - 1; otherwise an assignment throws or a slot is
        // left null.
        arrPanelEventoPatrocinado = new PanelEventoPatrocinado[contenedorPanelesEventos.transform.childCount];

        for (int i = 0; i < contenedorPanelesEventos.transform.childCount; i++)
        {
            PanelEventoPatrocinado panelEventoPatrocinado = contenedorPanelesEventos.transform.GetChild(i).GetComponent<PanelEventoPatrocinado>();

            int indice = panelEventoPatrocinado.getIndice();

            arrPanelEventoPatrocinado[indice] = panelEventoPatrocinado;
        }

        // All panels start hidden; asignarDatosEventos shows only as many as there are events.
        for (int i = 0; i < arrPanelEventoPatrocinado.Length; i++)
        {
            arrPanelEventoPatrocinado[i].gameObject.SetActive(false);
        }

        lblTitulo.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.sponsoredEvents;
        lblPublicos.text = AdministradorStrings.instancia.estructLenguaje.publicEvents;
        lblPrivados.text = AdministradorStrings.instancia.estructLenguaje.privateEvents;
    }

    // Update is called once per frame
    void Update () 
    {
        // Panels are filled only after the public events have loaded and DatosPartida is flagged
        // as a sponsored-event game.
        if (!datosAsignados && administradorDatosOnline.datosEventosPublicosCargados && DatosPartida.instancia.eventoPatrocinado)
        {
            asignarDatosEventos();
        }

        if (!imagenesAsignadas)
        {
            asignarImagenesEventos();
        }

        // On Android the Escape key is the hardware back button, and it returns to the title
        // screen.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            StartCoroutine("abrirEscena", Escenas.titulo);
    }

    /// <summary>
    /// Copies each sponsored event into the panel at the same position. Events beyond the number of
    /// panels are not shown, while the container is still sized from the full event count.
    /// </summary>
    private void asignarDatosEventos()
    {
        EstructEventos estructEventos = administradorDatosOnline.getEstructEventosPublicos();

        if (estructEventos != null && estructEventos.listaEventosPatrocinados != null && estructEventos.listaEventosPatrocinados.Count > 0)
        {
            for (int i = 0; i < estructEventos.listaEventosPatrocinados.Count; i++)
            {
                if (i < arrPanelEventoPatrocinado.Length)
                {
                    arrPanelEventoPatrocinado[i].gameObject.SetActive(true);

                    EstructEvento evento = estructEventos.listaEventosPatrocinados[i];
                    arrPanelEventoPatrocinado[i].lblNombre.text = evento.nombreEvento;
                    arrPanelEventoPatrocinado[i].lblPatrocinador.text = evento.nombrePatrocinador;
                    arrPanelEventoPatrocinado[i].lblDescripcion.text = evento.descripcionEvento;
                    arrPanelEventoPatrocinado[i].lblDescripcionURL.text = evento.descripcionURL;
                    arrPanelEventoPatrocinado[i].lblTiempo.text = darFormatoTiempo(evento.tiempoActual);
                    arrPanelEventoPatrocinado[i].asignarColorFondoImagen(obtenerColor(evento.colorPatrocinador1));
                    arrPanelEventoPatrocinado[i].evaluarTiempo(evento.tiempoActual);
                    asignarIconoTipoObjetivo(evento, i); 

                    // Each optional button is shown only when its field holds text and is hidden
                    // otherwise, so no earlier visibility carries over.
                    if (evento.urlInformacionEvento != null && evento.urlInformacionEvento != string.Empty)
                    {
                        arrPanelEventoPatrocinado[i].btnInformacionEvento.SetActive(true);
                    }
                    else
                    {
                        arrPanelEventoPatrocinado[i].btnInformacionEvento.SetActive(false);
                    }
                    
                    if (evento.datosRequeridosInscripcion != null && evento.datosRequeridosInscripcion != string.Empty)
                    {
                        arrPanelEventoPatrocinado[i].btnInscripcionEvento.SetActive(true);
                    }
                    else
                    {
                        arrPanelEventoPatrocinado[i].btnInscripcionEvento.SetActive(false);
                    }
                }
            }

            ajustarContenedorPaneles(estructEventos.listaEventosPatrocinados.Count);
        }
    }

    /// <summary>
    /// Chooses the challenge icon and tint by slot in IconosDesafio: races use slot 0 for a
    /// position goal or no goal, 2 for gold coins, 3 for blue coins and 4 for the black-and-white
    /// duel, while time attack always uses slot 1. Any other combination leaves the panel's icon
    /// unchanged.
    /// </summary>
    private void asignarIconoTipoObjetivo(EstructEvento evento, int indicePanel)
    {
        if (evento.modoJuego == EModoJuego.carrera)
        {
            if (evento.tipoObjetivo == ETipoObjetivo.posicion || evento.tipoObjetivo == ETipoObjetivo.ninguno)
            {
                arrPanelEventoPatrocinado[indicePanel].setIcono(iconosDesafio.listaIconosTipoDesafio[0]);
                arrPanelEventoPatrocinado[indicePanel].setColorIcono(iconosDesafio.listaColoresTipoDesafio[0]);
            }
            else if (evento.tipoObjetivo == ETipoObjetivo.monedasDoradas)
            {
                arrPanelEventoPatrocinado[indicePanel].setIcono(iconosDesafio.listaIconosTipoDesafio[2]);
                arrPanelEventoPatrocinado[indicePanel].setColorIcono(iconosDesafio.listaColoresTipoDesafio[2]);
            }
            else if (evento.tipoObjetivo == ETipoObjetivo.monedasAzules)
            {
                arrPanelEventoPatrocinado[indicePanel].setIcono(iconosDesafio.listaIconosTipoDesafio[3]);
                arrPanelEventoPatrocinado[indicePanel].setColorIcono(iconosDesafio.listaColoresTipoDesafio[3]);
            }
            else if (evento.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro)
            {
                arrPanelEventoPatrocinado[indicePanel].setIcono(iconosDesafio.listaIconosTipoDesafio[4]);
                arrPanelEventoPatrocinado[indicePanel].setColorIcono(iconosDesafio.listaColoresTipoDesafio[4]);
            }
        }

        else if (evento.modoJuego == EModoJuego.timeAttack)
        {
            arrPanelEventoPatrocinado[indicePanel].setIcono(iconosDesafio.listaIconosTipoDesafio[1]);
            arrPanelEventoPatrocinado[indicePanel].setColorIcono(iconosDesafio.listaColoresTipoDesafio[1]);
        }
    }

    /// <summary>
    /// Looks up each event's banner by its code; an index below 0 or a null texture means the image
    /// is not available yet, and the panel is left untouched.
    /// </summary>
    private void asignarImagenesEventos()
    {
        EstructEventos estructEventos = administradorDatosOnline.getEstructEventosPublicos();

        if (estructEventos != null && estructEventos.listaEventosPatrocinados != null && estructEventos.listaEventosPatrocinados.Count > 0)
        {
            for (int i = 0; i < estructEventos.listaEventosPatrocinados.Count; i++)
            {
                if (i < arrPanelEventoPatrocinado.Length)
                {
                    EstructEvento evento = estructEventos.listaEventosPatrocinados[i];

                    int indice = ConjuntoImagenesCargadas.instancia.obtenerIndiceCodigo(evento.codigo);
                    if (indice >= 0 && ConjuntoImagenesCargadas.instancia.listaImagenesCargadas[indice].texturaBanner != null)
                    {
                        arrPanelEventoPatrocinado[i].asignarImagen(ConjuntoImagenesCargadas.instancia.listaImagenesCargadas[indice].texturaBanner);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Floors the time to whole seconds and shows h:mm:ss below one day, with the hours unpadded;
    /// e.g. 3725 s is 1 h, 2 min and 5 s, giving "1:02:05". From one day upward only whole days are
    /// shown, so 200000 s gives 2 followed by the localized days word.
    /// </summary>
    private string darFormatoTiempo(float segundos)
    {
        string formato = string.Empty;

        segundos = Mathf.Floor(segundos);

        if (segundos < 86400) // 60 seg * 60 min * 24 hrs
        {
            float horas = Mathf.Floor(segundos / 60 / 60);
            segundos -= horas * 60 * 60;

            float minutos = Mathf.Floor(segundos / 60);
            segundos -= minutos * 60;
            formato = horas.ToString() + ":" + minutos.ToString("00") + ":" + segundos.ToString("00");
        }
        else
        {
            formato = Mathf.Floor(segundos / 60 / 60 / 24).ToString() + " " + AdministradorStrings.instancia.estructLenguaje.days;
        }

        return formato;
    }

    public void btnVolver()
    {
        StartCoroutine("abrirEscena", Escenas.titulo);
    }

    public void btnInformacionEventoPatrocinado()
    {
        administradorSonidos.playSonidoGUIBtn2();

        // The clicked button is the EventSystem's selected object, and the index of its parent
        // panel doubles as the event index because panel i was filled from event i.
        PanelEventoPatrocinado panelEvento = EventSystem.current.currentSelectedGameObject.GetComponentInParent<PanelEventoPatrocinado>();

        int indicePanel = panelEvento.getIndice();

        EstructEventos estructEventos = administradorDatosOnline.getEstructEventosPublicos();

        if (estructEventos != null && estructEventos.listaEventosPatrocinados != null && estructEventos.listaEventosPatrocinados.Count > 0)
        {
            // indicePanel is used directly as a list index; it is in range for any visible panel,
            // since only panels below the event count are activated.
            EstructEvento evento = estructEventos.listaEventosPatrocinados[indicePanel];

            if (evento.urlInformacionEvento != null && evento.urlInformacionEvento != string.Empty)
            {
                StartCoroutine("abrirURL", evento.urlInformacionEvento);
            }
        }
    }

    /// <summary>
    /// Opens the registration form for the chosen event and passes false to mostrarFormulario,
    /// whereas the play path passes true when registration is still missing.
    /// </summary>
    public void btnIniciarInscripcion_Click()
    {
        PanelEventoPatrocinado panelEvento = EventSystem.current.currentSelectedGameObject.GetComponentInParent<PanelEventoPatrocinado>();

        int indicePanel = panelEvento.getIndice();

        EstructEventos estructEventos = administradorDatosOnline.getEstructEventosPublicos();

        if (estructEventos != null && estructEventos.listaEventosPatrocinados != null && estructEventos.listaEventosPatrocinados.Count > 0)
        {
            EstructEvento evento = estructEventos.listaEventosPatrocinados[indicePanel];
            
            guiInscripcionEvento.idEvento = evento.codigo;
            guiInscripcionEvento.mostrarCamposSolicitados(evento.datosRequeridosInscripcion);
            guiInscripcionEvento.mostrarFormulario(false);
        }
    }

    public void btnJugarEventoPatrocinado()
    {
        PanelEventoPatrocinado panelEvento = EventSystem.current.currentSelectedGameObject.GetComponentInParent<PanelEventoPatrocinado>();
        int indicePanel = panelEvento.getIndice();

        EstructEventos estructEventos = administradorDatosOnline.getEstructEventosPublicos();

        if (estructEventos != null && estructEventos.listaEventosPatrocinados != null && estructEventos.listaEventosPatrocinados.Count > 0)
        {
            EstructEvento evento = estructEventos.listaEventosPatrocinados[indicePanel];

            guiInscripcionEvento.idEvento = evento.codigo;

            // Everything the following scenes need is copied into the DatosPartida singleton
            // before any scene change, so it stays available after the load.
            DatosPartida.instancia.eventoPatrocinado = true;
            DatosPartida.instancia.codigoEvento = evento.codigo;

            DatosPartida.instancia.urlImagenPatrocinador = evento.urlImagenPatrocinadorBanner;
            // Both sponsor colours use the dash-separated text format that obtenerColor reads.
            DatosPartida.instancia.colorPatrocinador1 = obtenerColor(evento.colorPatrocinador1);
            DatosPartida.instancia.colorPatrocinador2 = obtenerColor(evento.colorPatrocinador2);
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

            DatosPartida.instancia.listaCodigosDificultad = generarListaCodigosDificultad(evento.listaCodigosDificultad);

            // Sponsored events always hide the track, turn off gamepad use and block
            // configuration, whatever the previous settings were.
            DatosPartida.instancia.ocultarPista = true;
            DatosPartida.instancia.utilizarGamePad = false;
            DatosPartida.instancia.permitirConfiguracion = false;

            // An event with a non-empty required-data string needs registration. If its code is
            // not among the registered events in the locally stored data, the form is shown
            // instead of loading the next scene.
            if (evento.datosRequeridosInscripcion != null && evento.datosRequeridosInscripcion != string.Empty) // requiere inscripcion
            {
                if (!guiInscripcionEvento.verificarSiEstaEnListaDeEventosInscritos(evento.codigo, administradorDatos.getDatos().eventosInscrito))
                {
                    guiInscripcionEvento.mostrarCamposSolicitados(evento.datosRequeridosInscripcion);
                    guiInscripcionEvento.mostrarFormulario(true);
                }
                else
                {
                    StartCoroutine("abrirEscena", Escenas.seleccionPersonaje);
                }
            }
            else // no es necesario inscribirse
            {
                StartCoroutine("abrirEscena", Escenas.seleccionPersonaje);
            }
        }
    }

    /// <summary>
    /// Works the same way as the pause menu's scene loader but without the ad check: the
    /// cargandoNivel flag, set before the first yield, lets only the first request through, and
    /// "quit" closes the application instead of loading a scene.
    /// </summary>
    IEnumerator abrirEscena(string nombreEscena)
    {
        if (!cargandoNivel)
        {
            cargandoNivel = true;
            if (panelLoading != null)
            {
                panelLoading.mostrar();
            }
            administradorSonidos.playSonidoGUIBtn();
            // Yielding moves the synchronous LoadScene past the current frame, so the loading
            // panel can be drawn first.
            yield return new WaitForSeconds(0);
            if (!nombreEscena.Equals("quit"))
            {
               SceneManager.LoadScene(nombreEscena);
            }
            else
            {
                Application.Quit();
                Debug.Log("Have Quit");
            }
        }
    }

    /// <summary>
    /// Parses a dash-separated "r-g-b" string with invariant culture, so the decimal separator is
    /// always '.'; e.g. "0.2-0.5-1" gives Color(0.2, 0.5, 1) with alpha 1. Parts after the third
    /// are ignored, fewer than three parts throw IndexOutOfRangeException and non-numeric parts
    /// throw FormatException.
    /// </summary>
    private Color obtenerColor(string strColor)
    {
        string[] arrValoresColor = strColor.Split('-');

        float canalR = float.Parse(arrValoresColor[0], System.Globalization.CultureInfo.InvariantCulture);
        float canalG = float.Parse(arrValoresColor[1], System.Globalization.CultureInfo.InvariantCulture);
        float canalB = float.Parse(arrValoresColor[2], System.Globalization.CultureInfo.InvariantCulture);

        Color color = new Color(canalR, canalG, canalB);

        return color;
    }

    /// <summary>
    /// Sets the scroll container's height to one panel height plus the layout spacing for each
    /// panel, with the panel height chosen by screen class (700, 600, 500 or 400). For example,
    /// class M with spacing 20 and 3 panels gives (500 + 20) * 3 = 1560. The width delta stays 0,
    /// and an unlisted screen class leaves the size unchanged.
    /// </summary>
    public void ajustarContenedorPaneles(int cantidadPaneles)
    {
        RectTransform rectTransform = contenedorPanelesEventos.GetComponent<RectTransform>();
        VerticalLayoutGroup verticalLayoutGoup = contenedorPanelesEventos.GetComponent<VerticalLayoutGroup>();

        float espacioEntrePaneles = verticalLayoutGoup.spacing;

        switch (GUIAdaptadorResolucion.getTipoPantalla(1))
        {
            case TipoPantalla.XL:
                rectTransform.sizeDelta = new Vector2(0, (700 + espacioEntrePaneles) * cantidadPaneles);
                break;
            case TipoPantalla.L:
                rectTransform.sizeDelta = new Vector2(0, (600 + espacioEntrePaneles) * cantidadPaneles);
                break;
            case TipoPantalla.M:
                rectTransform.sizeDelta = new Vector2(0, (500 + espacioEntrePaneles) * cantidadPaneles);
                break;
            case TipoPantalla.S:
                rectTransform.sizeDelta = new Vector2(0, (400 + espacioEntrePaneles) * cantidadPaneles);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Splits the codes on commas and trims each one, so "a, b ,c" gives a, b and c. An empty
    /// string yields a single empty code, and empty items between commas are kept.
    /// </summary>
    public List<string> generarListaCodigosDificultad(string codigos)
    {
        List<string> listaCodigosDificultad = new List<string>();

        string[] arrCodigosDificultad = codigos.Split(',');

        for (int i = 0; i < arrCodigosDificultad.Length; i++)
        {
            string codigo = arrCodigosDificultad[i].Trim();
            listaCodigosDificultad.Add(codigo);
        }

        return listaCodigosDificultad;
    }

    IEnumerator abrirURL(string url)
    {
        administradorSonidos.playSonidoGUIBtn();
        // The delay runs on scaled time and lets the click sound start before OpenURL may switch
        // to another app.
        yield return new WaitForSeconds(0.35f);
        Application.OpenURL(url);
    }
}
