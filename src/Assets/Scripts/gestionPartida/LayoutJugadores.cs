using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gestión de valores de los layouts de los paneles de los jugadores.
/// </summary>
public class LayoutJugadores : MonoBehaviour
{
    public List<EstructLayoutJugador> listaLayoutsJugadores;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Obtener estructura con configuración del layout de un jugador.
    /// </summary>
    /// <param name="numeroJugador">Numero del jugador</param>
    /// <param name="cantidadJugadores">Cantidad de jugadores</param>
    /// <returns>Estructura con configuración del layout para el jugador.</returns>
    public EstructLayoutJugador getEstructLayoutJugador(int numeroJugador, int cantidadJugadores)
    {
        // Three players share the four-player layouts, so a count of 3 is looked up as 4.
        if (cantidadJugadores == 3)
        {
            cantidadJugadores = 4;
        }
        // Stays null, and null is returned, when no entry matches both the player number and the
        // count.
        EstructLayoutJugador estructLayoutJugador = null;
        for (int i = 0; i < listaLayoutsJugadores.Count; i++)
        {
            if (listaLayoutsJugadores[i].numeroJugador == numeroJugador && listaLayoutsJugadores[i].cantidadJugadores == cantidadJugadores)
            {
                estructLayoutJugador = listaLayoutsJugadores[i];
                break;
            }
        }

        return estructLayoutJugador;
    }
}
