/*
 * Gets the scene object named "AdministradorBusquedas" at start and pulls the sound and data
 * managers from it. Update has no body, and the two public fields are never read in this class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GUISeleccionNivel : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // GameObject.Find returns null when no active object has this exact name. The GetComponent
        // call would then throw, so the scene must contain that object.
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();


    }

    // Update is called once per frame
    void Update () {
		
	}

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;

    //Persistencia
    private AdministradorDatos administradorDatos;
    public ConjuntoDatosPartida conjuntoPistasCarrera;
    public PanelLoading panelLoading;
}
