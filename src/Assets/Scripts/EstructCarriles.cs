/// <summary>
/// Holds one flag for each of seven lanes, three on each side of carril_0.
/// </summary>
[System.Serializable]
public class EstructCarriles
{
    public bool carrilIzq_3;
    public bool carrilIzq_2;
    public bool carrilIzq_1;
    public bool carril_0;
    public bool carrilDer_1;
    public bool carrilDer_2;
    public bool carrilDer_3;
}
