/*
 * Ties one UI object to the list of game states it belongs to.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EstructUIEstado
{
    public List<EstadoJuego> listaEstados;
    public GameObject ui;
}
