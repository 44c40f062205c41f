using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the player styles. JugadorColor.asignarNuevoColor(int) reads listaMateriales from this
/// list by index.
/// </summary>
public class EstilosJugadores : MonoBehaviour
{
    public List<EstructEstiloJugador> listaEstilosJugador;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
