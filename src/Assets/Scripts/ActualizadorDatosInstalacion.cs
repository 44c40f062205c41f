/*
 * At scene start, finds the data and online managers through the scene's AdministradorBusquedas
 * object and, if the saved app data has a device installation id, passes that data to the online
 * manager to update the installation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizadorDatosInstalacion : MonoBehaviour {
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorDatos administradorDatos;
	private AdministradorDatosOnline administradorDatosOnline;

	// Use this for initialization
	void Start () 
	{
		// GameObject.Find returns null when no active object has this exact name, so the lookups
		// below need that object in the scene.
		this.administradorBusquedas = (GameObject.Find ("AdministradorBusquedas")).GetComponent<AdministradorBusquedas>();
		this.administradorDatos = (this.administradorBusquedas.getAdministradorDatos ()).GetComponent<AdministradorDatos>();
		this.administradorDatosOnline = (this.administradorBusquedas.getAdministradorDatosOnline ()).GetComponent<AdministradorDatosOnline>();

		EstructDatosApp datosApp = this.administradorDatos.getDatos ();

		// An empty id means no online call is made.
		if (datosApp.idInstalacionDispositivo != string.Empty)
		{
			this.administradorDatosOnline.actualizarInstalacionConfiguracion (datosApp);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
