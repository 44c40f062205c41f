/*
 * Holds one scene object for each of the seven lanes, with the same field names as
 * EstructCarriles.
 */
using UnityEngine;

[System.Serializable]
public class EstructCarrilesObj
{
    public GameObject carrilIzq_3;
    public GameObject carrilIzq_2;
    public GameObject carrilIzq_1;
    public GameObject carril_0;
    public GameObject carrilDer_1;
    public GameObject carrilDer_2;
    public GameObject carrilDer_3;
}
