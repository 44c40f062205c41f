/*
 * Shows a Unity Ads advert in two ways: when the inspector flag is set, it is handled once in the
 * next frame and then cleared, or at random, using the probability held in the shared game data.
 * Only one instance is kept, in the static field.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdministradorAnuncios : MonoBehaviour {

    public bool muestraAnuncio;

    public static AdministradorAnuncios instancia = null;

    private void Awake () {
        // The first instance to wake up is kept; any later copy destroys its whole GameObject.
        if (instancia == null) {
            instancia = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    private void Start () {
    }

    void Update () {
        if (muestraAnuncio) {
            mostrarAnuncio();
            muestraAnuncio = false;
        }	
	}

    public void evaluarMostrarAnuncio() {

        if (DatosPartida.instancia.probabilidadMuestraAnuncio > 0) {
            float probabilidad = Random.value;
            // Random.value is in [0, 1], so a probability of 0.25 shows an advert on about a
            // quarter of calls.
            if (probabilidad < DatosPartida.instancia.probabilidadMuestraAnuncio) {
                mostrarAnuncio();
            }
        }
    }

    public void mostrarAnuncio() {
        if (Advertisement.IsReady()) {
            print("Mostrar anuncio");
            Advertisement.Show();
        }
        else {
            print("No se pudo mostrar anuncio");
        }
    }
}
