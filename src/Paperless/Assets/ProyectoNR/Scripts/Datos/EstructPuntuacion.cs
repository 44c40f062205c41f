/// <summary>
/// Serializable score-table row; every field, including score and country, is a string.
/// </summary>
[System.Serializable]
public class EstructPuntuacion {
    public string nombre = "";
    public string puntuacion = "";
    public string dificultad = "";
    public string indicador = "";
    public string idPais = "";
    public string colorPreferido = "";
}
