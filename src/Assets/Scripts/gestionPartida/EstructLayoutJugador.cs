/*
 * Serializable layout data for one player: the player's number among how many players there are, a
 * viewport rectangle, and the min and max anchors of the player's panel.
 */
using UnityEngine;

[System.Serializable]
public class EstructLayoutJugador
{
    [System.Serializable]
    public class EstructAnclasPanel
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
    }

    public int numeroJugador;
    public int cantidadJugadores;
    public Rect viewPort;
    public EstructAnclasPanel panel;
}
