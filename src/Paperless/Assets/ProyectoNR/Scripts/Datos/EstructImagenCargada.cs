/// <summary>
/// Serializable pairing of an event code with its loaded banner texture.
/// </summary>
[System.Serializable]
public class EstructImagenCargada {
    public string codigoEvento = "";
    public UnityEngine.Texture2D texturaBanner;
}
