/// <summary>
/// Serializable settings for a computer-controlled player: a lower and an upper time limit, and a
/// probability of answering correctly.
/// </summary>
[System.Serializable]
public class EstructConfiguracionControlPC
{
    public float limiteInferiorTiempo;
    public float limiteSuperiorTiempo;
    public float probabilidadCorrecto;
}
