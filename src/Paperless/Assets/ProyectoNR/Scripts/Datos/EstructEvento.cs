/// <summary>
/// Serializable description of one event. It holds the event and sponsor display data: texts, image
/// URLs, colours and time fields. It also holds the rules of the event's match: game mode,
/// objective type and value, track and object codes, laps, difficulty and whether it rises after a
/// number of seconds, and computer players. Difficulty codes are kept in one string, and four flags
/// say which operations appear.
/// </summary>
[System.Serializable]
public class EstructEvento {
    //---------------------------------
    // DATOS DEL EVENTO Y DEL PATROCINADOR
    //---------------------------------
    public string codigo = "";
    public string nombreEvento = "";
    public string nombrePatrocinador = "";
    public string descripcionEvento = "";
    public string urlInformacionEvento = "";
    public string descripcionURL = "";
    public string tiempoInicial = "";
    public float tiempoActual;
    public string urlImagenPatrocinadorLogo = "";
    public string urlImagenPatrocinadorBanner = "";
    public string colorPatrocinador1 = "";
    public string colorPatrocinador2 = "";
    public string datosRequeridosInscripcion = "";

    //---------------------------------
    // REGLAS DE LA PARTIDA
    //---------------------------------
    public EModoJuego modoJuego;
    public ETipoObjetivo tipoObjetivo;
    public int objetivo;
    public string codigoPista = "";
    public string codigoObjetos = "";
    public int totalVueltas;
    public int dificultad;
    public bool incrementarDificultadSegunTiempo;
    public int segundosIncrementoDificultad;
    public bool utilizarJugadoresPC;
    public string listaCodigosDificultad = "";

    public bool suma;
    public bool resta;
    public bool multiplicacion;
    public bool division;
}
