/*
 * Drives the multiplayer race setup screen. At start it restores the last multiplayer track and
 * challenge from the shared DatosPartida singleton. It then indexes the track and challenge
 * buttons by the number in their names, highlights the current choices, sizes both button lists
 * for the screen class and fills the labels with localized text. Click handlers change the chosen
 * track code and index, or the challenge index, which maps to a game mode and objective. btnJugar
 * writes the choices back, builds the objects code from the track code and the variant slider,
 * hands them to GUIDatosPartidaMultiplayer and loads the game scene through the guarded
 * abrirEscena coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GUISeleccionNivelMulti : MonoBehaviour
{
    public GUIDatosPartidaMultiplayer guiDatosPartidaMultiplayer;
    public Color colorBtnSeleccionado;
    public Color colorBtnDeseleccionado;
    public Button[] arrBtnsPista;
    public Button[] arrBtnsDesafio;
    public GameObject contenedorPistas;
    public GameObject contenedorDesafios;
    public Slider sliderVariante;
    public PanelLoading panelLoading;
    public Text lblPista;
    public Text lblVariante;
    public Text lblDesafio;
    public Text lblJugadoresH;
    public Text lblJugadoresPC;
    public Text lblDificultad;
    public Text lblCantidad;
    public Text lblUsarGamepad;
    public Text lblUsarJugadoresPC;
    public Text lblNeuroHabilidades;

    /// <summary>
    /// Set by the first abrirEscena call and never cleared here, so repeated Play or Back clicks
    /// start only one scene load.
    /// </summary>
    private bool cargandoNivel = false;
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    public ConjuntoDatosPartida conjuntoPistasCarrera;
    /// <summary>
    /// Slots in arrBtnsPista and arrBtnsDesafio, taken from the number after the first hyphen in a
    /// button name. They stay 0 unless a multiplayer game is restored or a button is clicked.
    /// </summary>
    private int indicePista;
    private int indiceDesafio;

    //Parámetros de la Partida
    private EModoJuego modoJuego;
    private ETipoObjetivo tipoObjetivo;
    /// <summary>
    /// These are the defaults when the last game was not multiplayer. codigoObjetos is always
    /// rebuilt in btnJugar before it is passed on, so its initial value is never sent.
    /// </summary>
    private string codigoPista = "R-001";
    private string codigoObjetos = "R-001-Obj-001";

    // Use this for initialization
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        //la pista y el desafío de la última partida multijugador, con su código y su modo
        if (DatosPartida.instancia.tipoPartida == ETipoPartida.multijugador)
        {
            // Only track, challenge, mode and objective are restored. The objects code is always
            // derived again from the track code and the slider.
            indicePista = DatosPartida.instancia.indicePista;
            indiceDesafio = DatosPartida.instancia.indiceDesafio;
            codigoPista = DatosPartida.instancia.codigoPista;
            modoJuego = DatosPartida.instancia.modoJuego;
            tipoObjetivo = DatosPartida.instancia.tipoObjetivo;
        }

        //Ordenar los botones de pista
        arrBtnsPista = new Button[contenedorPistas.transform.childCount];
        for (int i = 0; i < contenedorPistas.transform.childCount; i++)
        {
            Button btn = contenedorPistas.transform.GetChild(i).GetComponent<Button>();
            int indice = getIndice(btn.name);
            arrBtnsPista[indice] = btn;
        }

        //Ordenar los botones de desafio
        arrBtnsDesafio = new Button[contenedorDesafios.transform.childCount];
        for (int i = 0; i < contenedorDesafios.transform.childCount; i++)
        {
            Button btn = contenedorDesafios.transform.GetChild(i).GetComponent<Button>();
            int indice = getIndice(btn.name);
            arrBtnsDesafio[indice] = btn;
        }

        // This runs only after both arrays are filled. A restored index outside an array's range
        // throws here.
        seleccionarBoton(arrBtnsPista, indicePista);
        seleccionarBoton(arrBtnsDesafio, indiceDesafio);

        // Type 1 picks the taller track-button heights. Any other value uses the challenge
        // heights.
        ajustarContenedorBtn(contenedorPistas, arrBtnsPista.Length, 1);
        ajustarContenedorBtn(contenedorDesafios, arrBtnsDesafio.Length, 2);

        // Labels take the text of the currently loaded language structure from the
        // AdministradorStrings singleton.
        lblPista.text = AdministradorStrings.instancia.estructLenguaje.track;
        lblVariante.text = AdministradorStrings.instancia.estructLenguaje.variant;
        lblDesafio.text = AdministradorStrings.instancia.estructLenguaje.challenge;
        lblJugadoresH.text = AdministradorStrings.instancia.estructLenguaje.humanPlayers;
        lblJugadoresPC.text = AdministradorStrings.instancia.estructLenguaje.pcPlayers;
        lblDificultad.text = AdministradorStrings.instancia.estructLenguaje.difficulty;
        lblCantidad.text = AdministradorStrings.instancia.estructLenguaje.amount;
        lblUsarGamepad.text = AdministradorStrings.instancia.estructLenguaje.useGamepad;
        lblUsarJugadoresPC.text = AdministradorStrings.instancia.estructLenguaje.usePCRunners;
        lblNeuroHabilidades.text = AdministradorStrings.instancia.estructLenguaje.neuroSkills;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void btnJugar()
    {
        DatosPartida.instancia.indicePista = indicePista;
        DatosPartida.instancia.indiceDesafio = indiceDesafio;
        // An 'S' first character is dropped only for the objects code. The full codigoPista is
        // still what gets passed on. For example, "SR-001" with the slider at 3 gives
        // "R-001-Obj-003".
        string codigoPistaBase = codigoPista;
        if (codigoPista[0] == 'S')
        {
            codigoPistaBase = codigoPista.Remove(0, 1);
        }
        // The "000" format rounds the slider value and pads it to three digits, so 7 becomes "007"
        // and 12 becomes "012".
        codigoObjetos = codigoPistaBase + "-Obj-" + sliderVariante.value.ToString("000");

        guiDatosPartidaMultiplayer.actualizarDatosPartida(codigoPista, codigoObjetos, modoJuego, tipoObjetivo);
        // The coroutine is started by its name string, so renaming abrirEscena breaks this only at
        // run time.
        StartCoroutine("abrirEscena", Escenas.juego);
    }

    /// <summary>
    /// The code comes from the button's click setup, but the index is parsed from the EventSystem's
    /// currently selected object. This handler must therefore be fired by a click on a track button
    /// whose name carries "-N".
    /// </summary>
    public void btnSeleccionPista_Click(string codigoPista)
    {
        GameObject btnPresionado = EventSystem.current.currentSelectedGameObject;
        indicePista = System.Convert.ToInt32(btnPresionado.name.Split('-')[1]);
        this.codigoPista = codigoPista;
            
        seleccionarBoton(arrBtnsPista, indicePista);
        administradorSonidos.playSonidoGUIBtn2();
    }

    /// <summary>
    /// Challenge 0 means race with no objective, 1 means time attack by laps and 2 means race with
    /// the black-and-white duel objective. Any other index falls back to the same setting as 0.
    /// Unlike the track handler, no button sound is played here.
    /// </summary>
    public void btnSeleccionDesafio()
    {
        GameObject btnPresionado = EventSystem.current.currentSelectedGameObject;
        indiceDesafio = System.Convert.ToInt32(btnPresionado.name.Split('-')[1]);
        switch (indiceDesafio)
        {
            case 0:
                modoJuego = EModoJuego.carrera;
                tipoObjetivo = ETipoObjetivo.ninguno;
                break;
            case 1:
                modoJuego = EModoJuego.timeAttack;
                tipoObjetivo = ETipoObjetivo.vueltas;
                break;
            case 2:
                modoJuego = EModoJuego.carrera;
                tipoObjetivo = ETipoObjetivo.dueloBlancoNegro;
                break;
            default:
                modoJuego = EModoJuego.carrera;
                tipoObjetivo = ETipoObjetivo.ninguno;
                break;
        }
        seleccionarBoton(arrBtnsDesafio, indiceDesafio);
    }

    public void btnRegresar_Click()
    {
        StartCoroutine("abrirEscena", Escenas.titulo);
    }

    /// <summary>
    /// It shows the loading panel if one is assigned and plays the button sound. It then yields
    /// once, so those start on a frame before the blocking LoadScene call. The special name "quit"
    /// exits the application instead, and Application.Quit has no effect in the editor, hence the
    /// log line.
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
            yield return new WaitForSeconds(0.0f);

            if (nombreEscena != "quit")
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
    /// All buttons are reset to the deselected color first, so exactly one button in the array
    /// shows as selected. The indice must be within the array.
    /// </summary>
    private void seleccionarBoton(Button[] arrBotones, int indice)
    {
        deseleccionarBotones(arrBotones);
        arrBotones[indice].GetComponent<Image>().color = colorBtnSeleccionado;
    }

    private void deseleccionarBotones(Button[] arrBotones)
    {
        for (int i = 0; i < arrBotones.Length; i++)
        {
            arrBotones[i].GetComponent<Image>().color = colorBtnDeseleccionado;
        }
    }

    /// <summary>
    /// Height is (button height + layout spacing) × button count, with width delta 0. For example,
    /// a medium screen, a track container, spacing 10 and 5 buttons give (120 + 10) × 5 = 650.
    /// Screen classes other than these four leave the size unchanged.
    /// </summary>
    public void ajustarContenedorBtn(GameObject contenedor, int cantidadBotones, int tipoContenedor)
    {
        RectTransform contenedorRT = contenedor.GetComponent<RectTransform>();
        VerticalLayoutGroup layoutContenedor = contenedor.GetComponent<VerticalLayoutGroup>();
        float espaciado = layoutContenedor.spacing;
        switch (GUIAdaptadorResolucion.getTipoPantalla(1))
        {

            case TipoPantalla.XL:
                if (tipoContenedor == 1)
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (180f + espaciado) * cantidadBotones);
                }
                else
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (150f + espaciado) * cantidadBotones);
                }
                break;
            case TipoPantalla.L:
                if (tipoContenedor == 1)
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (180f + espaciado) * cantidadBotones);
                }
                else
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (150f + espaciado) * cantidadBotones);
                }
                break;
            case TipoPantalla.M:
                if (tipoContenedor == 1)
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (120f + espaciado) * cantidadBotones);
                }
                else
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (100f + espaciado) * cantidadBotones);
                }
                break;
            case TipoPantalla.S:
                if (tipoContenedor == 1)
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (90f + espaciado) * cantidadBotones);
                }
                else
                {
                    contenedorRT.sizeDelta = new Vector2(0f, (80f + espaciado) * cantidadBotones);
                }
                break;
        }
    }

    /// <summary>
    /// Only the piece after the first hyphen is read: "Btn-3" gives 3, and "Btn-3-x" also gives 3.
    /// A name without a hyphen throws IndexOutOfRangeException, and non-digits throw
    /// FormatException.
    /// </summary>
    public int getIndice(string nombre)
    {
        string cadena = nombre.Split('-')[1];
        int indice = System.Convert.ToInt32(cadena);
        return indice;
    }
}
