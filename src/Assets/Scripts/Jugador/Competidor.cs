/*
 * Keeps one racer's coin and blue-coin counts and passes collisions, jumps, attacks and spins on
 * to the movement components on its parents. Start finds the shared managers through the object
 * named "AdministradorBusquedas", so that object must exist when the racer starts. For human
 * racers, Update sends the counts to the UI every frame, tagged with a player number parsed from a
 * parent's name. A blue-coin pickup plays a sound and, when it reaches the match goal, shows a
 * timed dialog.
 */
using UnityEngine;

public class Competidor : MonoBehaviour
{
    public int maxMonedas = 10;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    private AdministradorUI administradorUI;
    private MovimientoRuta movimientoRuta;
    private MovimientoIzqDer movimientoIzqDer;
    private MovimientoGirar movimientoGirar;
    /// <summary>
    /// Kept between 0 and maxMonedas by incrementarMonedas and decrementarMonedas.
    /// </summary>
    private int monedas;
    /// <summary>
    /// Has no upper limit; it may rise past the goal.
    /// </summary>
    private int monedasAzules;

    /// <summary>
    /// Set only for human racers, so computer racers keep 0.
    /// </summary>
    private int numeroJugador;
    
    private Dialogo dialogo;

    // Start is called before the first frame update
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();

        dialogo = administradorBusquedas.getPanelDialogo().GetComponent<Dialogo>();
        
        movimientoIzqDer = GetComponentInParent<MovimientoIzqDer>();
        movimientoGirar = GetComponentInParent<MovimientoGirar>();
        movimientoRuta = GetComponentInParent<MovimientoRuta>();
        
        // Si el competidor es humano, debe tener un número de jugador
        if (movimientoRuta.humano)
        {
            // Needs the parent of the MovimientoRuta object to be named with a '-' followed by an
            // integer; for example "Jugador-2" gives player 2.
            numeroJugador = System.Int32.Parse(movimientoRuta.transform.parent.gameObject.name.Split('-')[1]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Actualiza la UI para los humanos de las monedas y las vidas
        if(movimientoRuta.humano)
        {
            // The second argument marks a full count; with maxMonedas at 10 it is true only at 10
            // coins.
            administradorUI.setMonedas(monedas.ToString(), monedas == maxMonedas, numeroJugador);

            // Mostrar la UI para las monedas azules si el objetivo es "monedasAzules" y si es exhibición, 28-02-20
            if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo && DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasAzules)
            {
                // The flag is true only while the blue-coin count equals the goal value from the
                // match data.
                administradorUI.setMonedasAzules(monedasAzules.ToString(), monedasAzules == DatosPartida.instancia.objetivo, numeroJugador);
            }
        }
    }

    // Colisión con los diversos obstaculos. Ahora todos realizan disminución abrupta de velocidad, 17-06-20
    public void colisionarObstaculo()
    {
        movimientoRuta.colisionarObstaculo();
        girar();
    }
    /// <summary>
    /// Slipping follows the same path as hitting an obstacle: a sharp speed drop, then a spin.
    /// </summary>
    public void colisionarResbalar()
    {
        movimientoRuta.colisionarObstaculo();
        girar();
    }
    public void colisionarPanelIncrementoVelocidad()
    {
        movimientoRuta.aplicarSuperTurbo();
    }

    public void girar()
    {
        movimientoGirar.girar();
    }
    public void girarProlongado()
    {
        movimientoGirar.girarProlongado();
    }
    public void saltar()
    {
        movimientoRuta.saltar();
    }
    public void atacar()
    {
        movimientoRuta.atacar();
    }
    public bool esHumano()
    {
        return movimientoRuta.humano;
    }

    public void incrementarMonedas()
    {
        // Pickups at the cap are ignored, so the count never passes maxMonedas.
        if (monedas < maxMonedas)
            monedas += 1;
    }
    public void decrementarMonedas()
    {
        // Losses at zero are ignored, so the count never goes negative.
        if (monedas > 0)
            monedas -= 1;
    }
    public int getMonedas()
    {
        return monedas;
    }

    public void incrementarMonedasAzules()
    {
        monedasAzules += 1;

        // Sonido moneda
        administradorSonidos.playSonidoMonedaAzul();

        // Mostrar diálogo de monedas azules completadas, solo objetivo = "monedasAzules", 25-10-2020
        if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasAzules && monedasAzules == DatosPartida.instancia.objetivo)
        {
            // Equality means the dialog shows only on the pickup that reaches the goal; later
            // pickups go past it and do not show it again. It stays up for 4 seconds.
            dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.blueCoinsCollected, ETipoDialogo.Alerta, 4.0f, EColorDialogo.Celeste);
        }
    }
    public int getMonedasAzules()
    {
        return monedasAzules;
    }

    public MovimientoIzqDer getMovimientoIzqDer()
    {
        return movimientoIzqDer;
    }

    public MovimientoRuta getMovimientoRuta()
    {
        return movimientoRuta;
    }

    public int getNumeroJugador()
    {
        return numeroJugador;
    }

    public EEstadoCompetidor getEstadoCompetidor()
    {
        return movimientoRuta.getEstadoCompetidor();
    }

    public void detener()
    {
        movimientoRuta.detenerFinRecorrido();
    }
}
