/*
 * Serializable player style: a list of materials and a face sprite.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EstructEstiloJugador
{
    public List<Material> listaMateriales;
    public Sprite imagenCara;
}
