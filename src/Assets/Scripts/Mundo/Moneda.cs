/*
 * Collectible coin: any competitor entering the trigger gets a coin counted and the coin is
 * deactivated. The pickup sound plays only for humans. Start looks up the sound manager through
 * AdministradorBusquedas.
 */
using UnityEngine;

public class Moneda : MonoBehaviour {
    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;

	// Use this for initialization
	void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider colisionador) {
        Competidor competidor = colisionador.GetComponent<Competidor>();

        if (competidor != null) {
            if (competidor.esHumano()) {
                administradorSonidos.playSonidoMoneda();
            }            
            competidor.incrementarMonedas();
            // Deactivated rather than destroyed, so it stays in the scene but fires no further
            // triggers.
            gameObject.SetActive(false);
        }
    }
}
