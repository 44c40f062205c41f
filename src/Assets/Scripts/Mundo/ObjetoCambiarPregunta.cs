/*
 * Pickup that switches the question configuration of the human competitor who touches it to
 * tipoPregunta. It finds the PreguntaNumerica under the parent of the competitor's MovimientoRuta
 * object and plays the blue-coin sound. Outside multiplayer, it also shows a 4-second alert. The
 * object stays active, so every entry by a human applies the change again.
 */
using UnityEngine;

public class ObjetoCambiarPregunta : MonoBehaviour {
    // Atributos públicos
    public ETipoPregunta tipoPregunta;

    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    private Dialogo dialogo;

    // Use this for initialization
    void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        dialogo = administradorBusquedas.getPanelDialogo().GetComponent<Dialogo>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider colisionador) {
        Competidor competidor = colisionador.GetComponent<Competidor>();
        if (competidor != null) {
            if (competidor.esHumano()) {
                administradorSonidos.playSonidoMonedaAzul();

                // Climbs from the collider to the ancestor with MovimientoRuta, then to that
                // object's parent, which holds the competitor's question component.
                GameObject goPadre = competidor.gameObject.GetComponentInParent<MovimientoRuta>().gameObject.transform.parent.gameObject;
                PreguntaNumerica pregunta = goPadre.GetComponentInChildren<PreguntaNumerica>();
                pregunta.cambiarConfiguracionPreguntas(tipoPregunta);
                if (DatosPartida.instancia.tipoPartida != ETipoPartida.multijugador) {
                    // The alert text comes from the current language strings and closes itself
                    // after 4 seconds.
                    dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.neuroSkillChanged, ETipoDialogo.Alerta, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
                }
            }            
        }
    }
}
