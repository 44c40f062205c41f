/*
 * Serializable holder for one match setting: the number of players.
 */
using UnityEngine;

[System.Serializable]
public class EstructConfiguracionPartida {

    public int cantidadJugadores;
}
