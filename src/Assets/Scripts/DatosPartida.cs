using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent singleton that carries the settings of the next game between scenes. ControlTutorial
/// and GUIDatosPartida write its fields directly.
/// </summary>
public class DatosPartida : MonoBehaviour {
    public static DatosPartida instancia = null;

    public ETipoPartida tipoPartida;
    public EModoJuego modoJuego;

    public ETipoObjetivo tipoObjetivo;
    /// <summary>
    /// GUIDatosPartida puts this value in place of "###" in descriptions. For time attack, 0 or
    /// less selects the text without a target.
    /// </summary>
    public int objetivo;

    public string codigoPista;
    public string codigoObjetos;
    
    public int indicePista;
    public int indiceDesafio;

    public bool incrementarDificultadSegunTiempo;
	public bool utilizarGamePad;
    public bool utilizarJugadoresPC;

    public bool suma;
    public bool resta;
    public bool multiplicacion;
    public bool division;

    public GameObject prefabPista;
    public GameObject prefabObjetos;

    public bool ocultarPista;
    /// <summary>
    /// When false, GUIDatosPartida disables only the difficulty slider.
    /// </summary>
    public bool permitirConfiguracion;
    public int indiceMaterialJugadorH1;
    public bool eventoPatrocinado;

    #region Niveles progresivos
    public List<string> listaCodigosDificultad;

    public List<EstructNivelDificultadPreguntas> listaDificultadVariable;

    public int maxMedidaNeurometro = 10;
    /// <summary>
    /// GUITienda hides the remove-ads offer only when this is exactly 0.
    /// </summary>
    public float probabilidadMuestraAnuncio = 0.4f;
    #endregion Niveles progresivos

    /// <summary>
    /// Inspector defaults. ControlTutorial overwrites laps, difficulty and player count for the
    /// tutorial.
    /// </summary>
    public int cantidadJugadores = 1;
    public int totalVueltas = 3;
    public int dificultad = 1;
    public int dificultadNivelProgresivo = 1;
    public float segundosIncrementoDificultad = 5f;

    #region Eventos promocionales
    public string codigoEvento = string.Empty;
    public string nombrePatrocinador = string.Empty;
    public string nombreEvento = string.Empty;
    public string descripcionEvento = string.Empty;
    public string urlImagenPatrocinador = string.Empty;
    public Color colorPatrocinador1 = Color.gray;
    public Color colorPatrocinador2 = Color.black;

    #endregion Eventos promocionales

    public string codigoNivel = string.Empty;

    void Awake() 
    {

        //Check if instance already exists
        if (instancia == null)
        {
            //if not, set instance to this
            instancia = this;

            //Sets this to not be destroyed when reloading scene
            DontDestroyOnLoad(gameObject);
        }
        //If instance already exists and it's not this:
        else
        {
            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of this object.
            Destroy(gameObject);
        }
    }
    
    // Use this for initialization
    void Start () 
    {
        
    }

    // Update is called up once per frame
    void Update () 
    {
        
    }
}
