/*
 * Trigger volume for falling off the course. Any competitor entering it is reported to
 * PosicionesCompetidores as retired. A human competitor is also reported to Juego by player number
 * and stopped, its camera's siguienteObjeto flag is cleared, and its lap component ends its
 * participation.
 */
using UnityEngine;

public class CaidaAlVacio : MonoBehaviour {
    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;    
    private Juego juego;
    private PosicionesCompetidores posicionesCompetidores;    

    // Use this for initialization
    void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        juego = administradorBusquedas.getJuego().GetComponent<Juego>();
        posicionesCompetidores = juego.GetComponent<PosicionesCompetidores>();   
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider colisionador) {
        Competidor competidor = colisionador.GetComponent<Competidor>();
        if (competidor != null) {
            if (competidor.esHumano()) {
                int numeroJugador = competidor.getNumeroJugador();
                juego.notificarJugadorRetirado(numeroJugador);

                // Player numbers start at 1, so player 1 uses listaCamaras[0].
                Camara camara = juego.gameObject.GetComponent<ConfiguracionPartida>().listaCamaras[numeroJugador-1].GetComponent<Camara>();
                camara.siguienteObjeto = false;
                competidor.detener();
                competidor.GetComponentInParent<NumeroVuelta>().finalizarParticipacion();
            }            

            // Runs for human and AI competitors alike, using the ancestor that carries
            // MovimientoRuta as the competitor's identity.
            GameObject go = competidor.GetComponentInParent<MovimientoRuta>().gameObject;
            posicionesCompetidores.notificarJugadorRetirado(go);
        }        
    }
}
