/*
 * Serializable pairing of an animation with how long it plays.
 */
using UnityEngine;

[System.Serializable]
public class EstructAnimacionTiempo
{
    public EnumJugadorAnimacion animacion;
    public float tiempo;
}
