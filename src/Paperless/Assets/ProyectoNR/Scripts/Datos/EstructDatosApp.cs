/// <summary>
/// Serializable app data that AdministradorDatos reads and writes through OperacionesDatos. It
/// holds installation ids, the player profile, totals of solved operations, and the event and
/// registration fields. AdministradorDatos.Awake fills idInstalacionDispositivo while it is still
/// empty. It uses SystemInfo.deviceUniqueIdentifier for that field and sets idPublico to the first
/// 8 characters of a new GUID, in "N" format and uppercase, then saves the data.
/// </summary>
[System.Serializable]
public class EstructDatosApp {
    //---------------------------------
    // DATOS DE LA INSTALACIÓN
    //---------------------------------
    public string idInstalacionDispositivo = "";
    public string idUsuarioFacebook = "";
    public bool instalacionCreada;
    public string idPublico = "";

    //---------------------------------
    // PERFIL DEL JUGADOR
    //---------------------------------
    public string nombre = "";
    public int idPais = -1;
    public string nombrePais = "";
    public int idLenguaje;
    public int evaluoJuego = 200;
    public int colorPreferido;
    public bool colorBlancoHabilitado;
    public bool colorNegroHabilitado;
    public int tipoControl = 1;

    //---------------------------------
    // TOTALES DE OPERACIONES RESUELTAS
    //---------------------------------
    public int totalSumas;
    public int totalRestas;
    public int totalMultiplicaciones;
    public int totalDivisiones;

    //---------------------------------
    // EVENTOS E INSCRIPCIÓN
    //---------------------------------
    public string ultimoPin = "";
    public string eventosInscrito = "";
    public string iNombre = "";
    public string iApellido = "";
    public string iEdad = "";
    public string iGenero = "";
    public string iEstablecimiento = "";
    public string iGrado = "";
    public string iSeccion = "";
    public string iCarnet = "";
    public string iClave = "";
    public string iTelefono = "";
    public string iCorreo = "";
    public string iEstado = "";
    public string iDepartamento = "";
}
