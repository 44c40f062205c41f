using UnityEngine;

public class Pruebas : MonoBehaviour
{
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorDatos administradorDatos;

	// Use this for initialization
	void Start ()
	{
		//Inicio que busca los objetos a invocar
		administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
		administradorDatos = administradorBusquedas.getAdministradorDatos ().GetComponent<AdministradorDatos> ();
		//Fin que busca los objetos a invocar
		EstructDatosApp datos = administradorDatos.getDatos ();
		// The event registration text is cleared at start and written back through setDatos so the
		// stored data keeps the empty value.
		datos.eventosInscrito = string.Empty;
		administradorDatos.setDatos (datos);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
