/*
 * Shows a live distance score for one player in time-attack mode. Start reads the route length
 * once from MovimientoRuta. Each frame while the game is active, the fraction of the route
 * travelled is multiplied by that length and truncated to an integer. That value is the score
 * shown in this player's HUD slot.
 */
using UnityEngine;

#pragma warning disable 168 // variable declared but not used.
#pragma warning disable 219 // variable assigned but not used.

using UnityEngine.UI;

public class ControlPuntuacion : MonoBehaviour 
{
    //Objetos propios
    AdministradorBusquedas administradorBusquedas;
    AdministradorUI administradorUI;
    MovimientoRuta movimientoRuta;
    Juego juego;

    //Variables propias
    int numeroJugador;

    float longitudRuta;    
    float porcentajeTotalRecorrido;
    int puntuacion;
    
    // Use this for initialization
    void Start () 
    {
        //Objetos propios
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorUI=administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();
        movimientoRuta=this.gameObject.GetComponent<MovimientoRuta>();
        juego=administradorBusquedas.getJuego().GetComponent<Juego>();


        if(this.tag=="JugadorH")
        {
            // The player number is the integer after the first hyphen in the parent's name; for
            // example, a parent named Jugador-2 gives 2. Objects not tagged JugadorH keep 0.
            numeroJugador=int.Parse(this.transform.parent.gameObject.name.Split(new char[] {'-'})[1]);
        }

        longitudRuta=movimientoRuta.getLongitudRuta();
    }
    
    // Update is called once per frame
    void Update () 
    {
        if(DatosPartida.instancia.modoJuego==EModoJuego.timeAttack && juego.getEstado()==EstadoJuego.Activo)
        {
            porcentajeTotalRecorrido=movimientoRuta.getPorcentajeTotalRecorrido();
            // For example, 0.25 of a 1234.0 route gives 308.5, which is truncated to 308 and shown
            // as 000308.
            puntuacion=(int)(porcentajeTotalRecorrido*longitudRuta);
            administradorUI.setPuntuacion(puntuacion.ToString("000000"), numeroJugador);
        }
	}

    /// <summary>
    /// Returns the last value computed in Update; outside time attack it stays 0.
    /// </summary>
    public int getPuntuacion()
    {
        return puntuacion;
    }
}
