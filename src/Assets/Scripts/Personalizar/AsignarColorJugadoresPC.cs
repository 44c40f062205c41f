/*
 * Gives each computer racer a random style from EstilosJugadores, with no repeats and skipping
 * styles kept for humans. Start runs this only when computer racers are used and the goal is not
 * the black-and-white duel. A pool of style indices is built and the reserved ones are removed.
 * Each racer's pick then removes its own index from the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class AsignarColorJugadoresPC : MonoBehaviour
{
    private AdministradorBusquedas administradorBusquedas;
    private EstilosJugadores estilosJugadores;

    private List<JugadorColor> listaJugadorColor;
    private List<int> listaIndicesParaMaterialSinRepeticion;

    // Start is called before the first frame update
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        if (DatosPartida.instancia.utilizarJugadoresPC && DatosPartida.instancia.tipoObjetivo != ETipoObjetivo.dueloBlancoNegro)
        {
            asignarColoresAleatorios();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void asignarColoresAleatorios()
    {
        estilosJugadores = administradorBusquedas.getEstilosJugadores().GetComponent<EstilosJugadores>();

        GameObject jugadoresPC = administradorBusquedas.getJugadoresPC();
        JugadorColor[] listaJugadorColor = jugadoresPC.GetComponentsInChildren<JugadorColor>();

        // Lista con indices de manera insecuencial
        listaIndicesParaMaterialSinRepeticion = new List<int>();
        for (int x = 0; x < estilosJugadores.listaEstilosJugador.Count; x++)
        {
            listaIndicesParaMaterialSinRepeticion.Add(x);
        }

        // Remover los primeros indices, uno por jugador, si es más de un jugador
        if (DatosPartida.instancia.cantidadJugadores > 1)
        {
            // With several humans, the first cantidadJugadores indices are treated as theirs; 2
            // players and 8 styles leave indices 2 to 7.
            for (int x = 0; x < DatosPartida.instancia.cantidadJugadores; x++)
            {
                listaIndicesParaMaterialSinRepeticion.RemoveAt(0);
            }
        }
        else
        {
            // Remover solo el indice del material del jugador 1
            listaIndicesParaMaterialSinRepeticion.RemoveAt(DatosPartida.instancia.indiceMaterialJugadorH1);
        }



        // Remover los dos ultimos indices de vigas del estilo si son partidas exhibición 16-06-20
        if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo && DatosPartida.instancia.tipoObjetivo != ETipoObjetivo.dueloBlancoNegro)
        {
            // In progressive matches, the last two remaining indices are also dropped; for
            // example, a pool of 2 to 7 becomes 2 to 5.
            listaIndicesParaMaterialSinRepeticion.RemoveAt(listaIndicesParaMaterialSinRepeticion.Count - 1);
            listaIndicesParaMaterialSinRepeticion.RemoveAt(listaIndicesParaMaterialSinRepeticion.Count - 1);
        }

        for (int x=0; x<listaJugadorColor.Length; x++)
        {
            // Each racer draws from a shrinking pool, so the pool must hold at least as many
            // indices as there are racers.
            listaJugadorColor[x].asignarNuevoColor(getListaMaterialesAleatoriaSinRepetidos());
        }
    }

    private List<Material> getListaMaterialesAleatoria()
    {
        // The int overload of Random.Range leaves out the upper bound, so rand is always a valid
        // index. This picker allows repeats.
        int rand = Random.Range(0, estilosJugadores.listaEstilosJugador.Count);
        return estilosJugadores.listaEstilosJugador[rand].listaMateriales;
    }

    private List<Material> getListaMaterialesAleatoriaSinRepetidos()
    {
        int rand = Random.Range(0, listaIndicesParaMaterialSinRepeticion.Count);
        List<Material> listaMateriales = estilosJugadores.listaEstilosJugador[listaIndicesParaMaterialSinRepeticion[rand]].listaMateriales;
        // Removing the drawn position keeps later picks distinct.
        listaIndicesParaMaterialSinRepeticion.RemoveAt(rand);
        return listaMateriales;
    }
}
