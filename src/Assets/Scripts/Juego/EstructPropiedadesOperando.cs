/// <summary>Rango de valores (ambos incluidos) de un operando de la pregunta.</summary>
[System.Serializable]
public class EstructPropiedadesOperando
{
    /// <summary>
    /// Nothing here checks that min ≤ max.
    /// </summary>
    public int min;
    public int max;
}
