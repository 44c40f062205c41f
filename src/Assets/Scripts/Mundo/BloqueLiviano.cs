/*
 * Destructible block that reacts to player collisions: a competitor in the attacking state
 * shatters it, and any other competitor is told it hit an obstacle. Start resolves the sound and
 * explosion managers through the scene object named AdministradorBusquedas, and destruirPorGolpe
 * uses both, so it depends on Start having run. The explosion manager can also be handed in
 * through setAdministradorExplosiones, as GrupoBloquesLivianos does. Each physics step also
 * removes the block once it has fallen far below the course.
 */
using System.Collections.Generic;
using UnityEngine;

public class BloqueLiviano : MonoBehaviour {
    // Atributos Públicos
    public List<GameObject> listaPrefabs;
    public GameObject objetoOculto;

    // Atributos de acceso rápido
    private AdministradorExplosiones administradorExplosiones;
    private AdministradorSonidos administradorSonidos;
    private AdministradorBusquedas administradorBusquedas;

    // Atributos Privados
    private int fuerzaDestruccion = 9;
    private int fuerzaExplosionFuerte = 13;

	// Use this for initialization
	void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        administradorExplosiones = administradorBusquedas.getAdministradorExplosiones().GetComponent<AdministradorExplosiones>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void FixedUpdate() {
        detectarCaidaInfinita();
    }

    void detectarCaidaInfinita() {
        // A block knocked off the course that reaches a height of -50 or lower is destroyed rather
        // than falling forever.
        if (gameObject.transform.position.y <= -50) {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision colisionador) {
        // Notificar que se colisionó con el bloque
        if (colisionador.gameObject.tag == "ColisionadorJugador") {
            Competidor competidor = colisionador.gameObject.GetComponent<Competidor>();
            if (competidor != null) {
                if (competidor.getEstadoCompetidor() == EEstadoCompetidor.Atacando) {
                    destruirPorGolpe();
                } else {
                    // Any state other than Atacando counts as running into the block; the block
                    // stays in place.
                    competidor.colisionarObstaculo();
                }
            }
        }
    }

    public void crearObjetoSorpresa() {
    }

    public void destruirPorGolpe() {
        float valorRandom = Random.value;

        // Random.value lies in [0, 1], so about half the hits get the strong explosion and half
        // the soft one; for example, 0.3 picks strong and 0.5 picks soft.
        if (valorRandom < 0.5f) {
            administradorExplosiones.crearExplosionFuerteBloqueLiviano(transform.position);
        } else {
            administradorExplosiones.crearExplosionSuaveBloqueLiviano(transform.position);
        }

        // Crear sonido explosión
        administradorSonidos.playSonidoBloqueLivianoDestruccion();

        // Removed only after the explosion and sound have been started at its position.
        Destroy(gameObject);
    }

    // Setters
    public void setAdministradorExplosiones(AdministradorExplosiones unAdministradorExplosiones) {
        administradorExplosiones = unAdministradorExplosiones;
    }

    public void setObjetoOculto(GameObject unObjetoOculto) {
        objetoOculto = unObjetoOculto;
    }
}
