/*
 * Runs a count-up timer for one player and sends it to that player's HUD every frame. It starts on
 * the first frame the game is active, and inicializado keeps it from restarting on its own. It
 * stops when the player finishes or retires, or when detenerCronometro is called. Elapsed time is
 * measured against Time.timeSinceLevelLoad, so it starts over with each scene load.
 */
using UnityEngine;

#pragma warning disable 168 // variable declared but not used.
#pragma warning disable 219 // variable assigned but not used.

public class ControlTiempoProgresivo : MonoBehaviour 
{
    //Objetos propios
    AdministradorBusquedas administradorBusquedas;
    AdministradorUI administradorUI;
    Juego juego;
    
    //Variables
    int numeroJugador;

    float tiempoTranscurrido;
    float tiempoInicial;

    bool cronometroActivo=false;
    bool inicializado;

    // Use this for initialization
    void Start () 
    {
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorUI=administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();
        juego=administradorBusquedas.getJuego().GetComponent<Juego>();

        if(this.tag=="JugadorH")
        {
            // Uses the same naming rule as the score: the integer after the first hyphen of the
            // parent's name.
            numeroJugador=int.Parse(this.transform.parent.gameObject.name.Split(new char[] {'-'})[1]);
        }
    }
    
    // Update is called once per frame
    void Update () 
    {
        if(juego.getEstado()==EstadoJuego.Activo && !cronometroActivo && !inicializado)
        {
            iniciarCronometro();
            inicializado=true;
        }

        if(cronometroActivo)
        {
            // On the stopping frame the time is still computed and shown once more, so the final
            // value is the time at which the finish was detected.
            if(juego.verificarJugadorTermino(numeroJugador) || juego.verificarJugadorRetirado(numeroJugador))
            {
                cronometroActivo=false;
            }

            calcularTiempoTranscurrido();
            administradorUI.asignarTiempoProgresivo(obtenerTiempoTranscurrido(), numeroJugador);
        }
	}

    /// <summary>
    /// Calling it again restarts the count from the current time.
    /// </summary>
    public void iniciarCronometro()
    {
        cronometroActivo=true;
        tiempoInicial=Time.timeSinceLevelLoad;
    }

    public void detenerCronometro()
    {
        calcularTiempoTranscurrido();
        cronometroActivo=false;

        administradorUI.asignarTiempoProgresivo(obtenerTiempoTranscurrido(), numeroJugador);
    }

    /// <summary>
    /// Computes and stores the value. obtenerTiempoTranscurrido only returns the stored value, so
    /// it stays unchanged until this method runs again.
    /// </summary>
    public float calcularTiempoTranscurrido()
    {
        tiempoTranscurrido=Time.timeSinceLevelLoad-tiempoInicial;
        return tiempoTranscurrido;
    }

    public float obtenerTiempoTranscurrido()
    {
        return tiempoTranscurrido;
    }
}
