/*
 * Runs the player color picker. At start it reads the unlock flags and the preferred color from
 * saved app data, shows that style on the preview model and localizes the Play label. Previous and
 * next buttons step through the style list, wrapping at both ends and skipping indices 9 and 10
 * while they are locked. Each step applies the style and records it in DatosPartida. Play resolves
 * track and object prefabs for progressive, event or infinite games and saves a changed preferred
 * color locally and online before loading the game scene. Back, and Escape on Android, load the
 * title screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUISeleccionColor : MonoBehaviour
{
    public JugadorColor jugadorColor;
    public ConjuntoDatosPartida conjuntoPistasCarrera;
    public PanelLoading panelLoading;
    public Text lblJugar;

    /// <summary>
    /// Set by the first abrirEscena call and never cleared here, so further button or key presses
    /// cannot start a second load.
    /// </summary>
    private bool cargandoNivel = false;
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    //Persistencia
    private AdministradorDatos administradorDatos;
    private AdministradorDatosOnline administradorDatosOnline;
    //Estilos Jugadores
    private EstilosJugadores estilosJugadores;
    /// <summary>
    /// Index into listaEstilosJugador. aplicarMaterial copies it into
    /// DatosPartida.indiceMaterialJugadorH1 for the game scene.
    /// </summary>
    private int indiceMaterial = 0;
    private bool blancoHabilitado;
    private bool negroHabilitado;

    // Use this for initialization
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();

        administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
        administradorDatosOnline = administradorBusquedas.getAdministradorDatosOnline().GetComponent<AdministradorDatosOnline>();
        //Persistencia: Datos del usuario
        EstructDatosApp datos = administradorDatos.getDatos();
        // Index 9 is skipped while white is locked and index 10 while black is locked.
        blancoHabilitado = datos.colorBlancoHabilitado;
        negroHabilitado = datos.colorNegroHabilitado;

        //Estilos Jugador
        estilosJugadores = administradorBusquedas.getEstilosJugadores().GetComponent<EstilosJugadores>();
        indiceMaterial = administradorDatos.getDatos().colorPreferido;
        aplicarMaterial();
        //Texto del boton Jugar
        lblJugar.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.play;
    }

    // Update is called once per frame
    void Update()
    {
        // On Android, Unity reports the system back button as KeyCode.Escape.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                StartCoroutine("abrirEscena", Escenas.titulo);
            }
        }
    }

    /// <summary>
    /// The index wraps before the locks are checked, and 10 is tested before 9 so that a step off a
    /// locked 10 is checked again at 9. For example, with 12 styles and both locked, 11 goes to 10,
    /// then 9, then 8, and 0 goes to 11.
    /// </summary>
    public void seleccionarColorAnterior()
    {
        administradorSonidos.playSonidoGUIBtn2();
        indiceMaterial--;

        if (indiceMaterial < 0)
        {
            indiceMaterial = estilosJugadores.listaEstilosJugador.Count - 1;
        }

        if (indiceMaterial == 10 && !negroHabilitado)
        {
            indiceMaterial--;
        }

        if (indiceMaterial == 9 && !blancoHabilitado)
        {
            indiceMaterial--;
        }

        aplicarMaterial();
    }

    /// <summary>
    /// Lock checks run before the wrap, and 9 is tested before 10, so a skip can carry past the
    /// end. For example, with 11 styles, black locked and white unlocked, 9 goes to 10, skips to 11
    /// and wraps to 0.
    /// </summary>
    public void seleccionarColorSiguiente()
    {
        administradorSonidos.playSonidoGUIBtn2();
        indiceMaterial++;
        
        if (indiceMaterial == 9 && !blancoHabilitado)
        {
            indiceMaterial++;
        }

        if (indiceMaterial == 10 && !negroHabilitado)
        {
            indiceMaterial++;
        }

        if (indiceMaterial >= estilosJugadores.listaEstilosJugador.Count)
        {
            indiceMaterial = 0;
        }

        aplicarMaterial();
    }

    private void aplicarMaterial()
    {
        List<Material> listaMaterialJugador = estilosJugadores.listaEstilosJugador[indiceMaterial].listaMateriales;
        jugadorColor.asignarNuevoColor(listaMaterialJugador);
        // Called on every step and at start, so the game always gets the color last shown.
        DatosPartida.instancia.indiceMaterialJugadorH1 = indiceMaterial;
    }

    public void btnJugar_Click()
    {

        // Other game types skip prefab lookup and saving but still load the game scene.
        if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo || DatosPartida.instancia.tipoPartida == ETipoPartida.evento || DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
        {
            //Actualizar Datos Usuario
            DatosPartida.instancia.prefabPista = conjuntoPistasCarrera.getPista(DatosPartida.instancia.codigoPista);
            DatosPartida.instancia.prefabObjetos = conjuntoPistasCarrera.getObjetos(DatosPartida.instancia.codigoObjetos);

            EstructDatosApp datos = administradorDatos.getDatos();
            // Saving and the online update happen only when the chosen index differs from the
            // stored preference.
            if (datos.colorPreferido != indiceMaterial)
            {
                datos.colorPreferido = indiceMaterial;
                administradorDatos.setDatos(datos);
                administradorDatosOnline.actualizarInstalacionConfiguracion(datos);
            }

        }
        StartCoroutine("abrirEscena", Escenas.juego);
    }

    public void btnRegresar_Click()
    {
        StartCoroutine("abrirEscena", Escenas.titulo);
    }

    /// <summary>
    /// Same flow as the multiplayer screen: panel if assigned, button sound, one yield, then load
    /// the scene, or quit when given "quit".
    /// </summary>
    IEnumerator abrirEscena(string nombreEscena)
    {
        if (!cargandoNivel)
        {
            cargandoNivel = true;

            if (panelLoading != null) {
                panelLoading.mostrar();
            }

            administradorSonidos.playSonidoGUIBtn();
            yield return new WaitForSeconds(0.0f);

            if (nombreEscena != "quit")
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(nombreEscena);
            }
            else
            {
                Application.Quit();
                Debug.Log("Have Quit");
            }
        }
    }

}
