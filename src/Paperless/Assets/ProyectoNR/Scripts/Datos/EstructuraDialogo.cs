/// <summary>
/// Two serializable data holders: a dialog's button action type and message, and a banner's image,
/// name and two colors.
/// </summary>
[System.Serializable]
public class EstructDatosDialogo {

    public ETipoAccionBtnDialogo tipoAccion;
    public string mensaje="";
}

[System.Serializable]
public class EstructDatosBanner {
    public UnityEngine.Texture2D imagen;
    public string nombre = "";
    public UnityEngine.Color colorCuadros;
    public UnityEngine.Color colorFondo;
}
