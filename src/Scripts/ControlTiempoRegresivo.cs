using UnityEngine;
using UnityEngine.UI;

/// <summary>Reloj regresivo del time attack, en cada competidor humano: cuenta hacia atrás mientras el juego está
/// activo; las respuestas correctas y cada vuelta dan tiempo y las incorrectas lo quitan. Al llegar a cero termina
/// la participación del jugador.</summary>
public class ControlTiempoRegresivo : MonoBehaviour 
{
    public float segundosIniciales = 30f;
    public float segundosPorRespuestaCorrecta = 1f;
    public float segundosPorRespuestaIncorrecta = 3f;
    public float segundosPorVuelta = 3f;
    public Text lblTiempoRestante;

    AdministradorBusquedas administradorBusquedas;
    Juego juego;

    int numeroJugador;
    float tiempoRestante;
    bool terminado;

    void Start () 
    {
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        juego=administradorBusquedas.getJuego().GetComponent<Juego>();
        tiempoRestante=segundosIniciales;

        if(this.tag=="JugadorH")
        {
            numeroJugador=int.Parse(this.transform.parent.gameObject.name.Split(new char[] {'-'})[1]);
        }
    }

    void Update () 
    {
        if(DatosPartida.instancia.modoJuego!=EModoJuego.timeAttack || terminado)
        {
            return;
        }
        if(juego.verificarJugadorTermino(numeroJugador) || juego.verificarJugadorRetirado(numeroJugador))
        {
            terminado=true;
            return;
        }
        if(juego.getEstado()==EstadoJuego.Activo)
        {
            tiempoRestante-=Time.deltaTime;
            if(tiempoRestante<=0)
            {
                tiempoRestante=0;
                terminarTiempo();
            }
        }
        mostrarTiempo();
    }

    public void incrementarTiempoPorRespuestaCorrecta()
    {
        tiempoRestante+=segundosPorRespuestaCorrecta;
    }

    public void decrementarTiempoPorRespuestaIncorrecta()
    {
        tiempoRestante=Mathf.Max(0, tiempoRestante-segundosPorRespuestaIncorrecta);
    }

    public void incrementarTiempoPorVuelta()
    {
        tiempoRestante+=segundosPorVuelta;
    }

    //se acabó el tiempo: el jugador deja de correr y de recibir preguntas, y el juego lo cuenta como terminado
    void terminarTiempo()
    {
        terminado=true;
        mostrarTiempo();
        GetComponent<MovimientoRuta>().detenerFinRecorrido();
        GetComponent<NumeroVuelta>().finalizarParticipacion();
        juego.notificarFinJugador(numeroJugador);
    }

    void mostrarTiempo()
    {
        if(lblTiempoRestante!=null)
        {
            lblTiempoRestante.text=AdministradorStrings.instancia.estructLenguaje.timeLeft+": "+Mathf.CeilToInt(tiempoRestante).ToString();
        }
    }
}
