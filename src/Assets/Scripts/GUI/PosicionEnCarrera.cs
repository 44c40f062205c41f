/*
 * Reports a competitor's race place. Start looks up the UI manager and PosicionesCompetidores. In
 * race mode, every frame, an object tagged JugadorH sends its current place to the UI under its
 * player index. The other methods pass finish notices and place queries on to
 * PosicionesCompetidores.
 */
using UnityEngine;
using UnityEngine.UI;

public class PosicionEnCarrera : MonoBehaviour 
{
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorUI administradorUI;    

    private PosicionesCompetidores posicionesCompetidores;

    private int indiceJugador;

	// Use this for initialization
	void Start () 
    {        
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();

        posicionesCompetidores = administradorBusquedas.getJuego().GetComponent<PosicionesCompetidores>();

        if (this.tag == "JugadorH")
        {
            // The index is the text after the first '-' in the parent's name, so a parent named
            // P-2 gives 2; a name without '-' throws.
            indiceJugador = int.Parse(this.transform.parent.gameObject.name.Split('-')[1]);
        }
    }
	
	// Update is called once per frame
	void Update () 
    {        
        if (DatosPartida.instancia.modoJuego == EModoJuego.carrera && this.tag == "JugadorH")
        {
            int posicionEnCarrera = posicionesCompetidores.getLugarCompetidor(this.gameObject);
            administradorUI.setPosicionEnCarrera(posicionEnCarrera.ToString(), indiceJugador);
        }
	}

    public void notificarFinJugador()
    {
        posicionesCompetidores.notificarFinJugador(this.gameObject);
    }

    public int getPosicion()
    {
        return posicionesCompetidores.getLugarCompetidor(this.gameObject);
    }
}
