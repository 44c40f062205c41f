/*
 * Unsticks computer players. Every 2 seconds while the game is active, it compares each PC
 * player's total route percentage with the value from the previous check and makes any player that
 * has not moved jump. The players are the MovimientoRuta components of this object's direct
 * children, kept in a list parallel to their last percentages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlPCInactivo : MonoBehaviour
{
    private AdministradorBusquedas administradorBusquedas;
    private float porcentajeRecorridoAnterior;
    private float tiempoJugadorEstancado;
    private float tiempoRevisionJugadorEstancado = 2f;

    private List<MovimientoRuta> listaMovimientoRutaJugadoresPC;
    private List<float> listaPorcentajesRecorridosAnterioresJugadoresPC;
    private Juego juego;
    
    // Start is called before the first frame update
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        juego = administradorBusquedas.getJuego().GetComponent<Juego>();

        // With PC players off, the lists stay null and no check is ever scheduled.
        if (DatosPartida.instancia.utilizarJugadoresPC)
        {
            listaMovimientoRutaJugadoresPC = new List<MovimientoRuta>();
            listaPorcentajesRecorridosAnterioresJugadoresPC = new List<float>();
            for (int i = 0; i < transform.childCount; i++)
            {
                MovimientoRuta mr = transform.GetChild(i).gameObject.GetComponent<MovimientoRuta>();
                listaMovimientoRutaJugadoresPC.Add(mr);
                // Starts at 0, so a player still at 0 at the first check is made to jump.
                listaPorcentajesRecorridosAnterioresJugadoresPC.Add(0);
            }

            StartCoroutine("revisarJugadoresPCPorTiempo");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void revisarSiJugadorEstaEstancado()
    {
        if (juego.getEstado() == EstadoJuego.Activo)
        {
            for (int i = 0; i < listaMovimientoRutaJugadoresPC.Count; i++)
            {
                // Children without MovimientoRuta add null, and disabled players are skipped and
                // keep their old value.
                if (listaMovimientoRutaJugadoresPC[i] != null && listaMovimientoRutaJugadoresPC[i].isActiveAndEnabled)
                {
                    float porcentajeRecorridoActual = listaMovimientoRutaJugadoresPC[i].getPorcentajeTotalRecorrido();
                    if (porcentajeRecorridoActual != listaPorcentajesRecorridosAnterioresJugadoresPC[i])
                    {
                        listaPorcentajesRecorridosAnterioresJugadoresPC[i] = porcentajeRecorridoActual;
                    }
                    else
                    {
                        listaMovimientoRutaJugadoresPC[i].saltar();
                    }
                }
            }
        }
    }

    IEnumerator revisarJugadoresPCPorTiempo()
    {
        yield return new WaitForSeconds(tiempoRevisionJugadorEstancado);
        revisarSiJugadorEstaEstancado();
        // The chain ends once the level is finished; in other states checks keep being scheduled
        // but only act while the game is active.
        if (juego.getEstado() != EstadoJuego.FinNivel)
        {
            StartCoroutine("revisarJugadoresPCPorTiempo");
        }
    }
}
