/*
 * Serializable pairing of a GameObject, a material index and the Material to use for it.
 */
using UnityEngine;

[System.Serializable]
public class EstructColorJugador
{
    public GameObject componente;
    public int indiceMaterial;
    public Material material;
}
