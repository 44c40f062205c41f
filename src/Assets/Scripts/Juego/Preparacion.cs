using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Preparacion : MonoBehaviour
{
	//asociado a otros objetos de la escena
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorUI administradorUI;
	private AdministradorSonidos administradorSonidos;
	private Musica musica;
	//asociado a otros objetos de la escena
	int contador=3;

	// Use this for initialization
	void Start ()
	{
		//Inicio que busca los objetos a invocar
		administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
		administradorUI = administradorBusquedas.getAdministradorUI ().GetComponent<AdministradorUI> ();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();
		musica = administradorBusquedas.getMusica ().GetComponent<Musica> ();
		//Fin que busca los objetos a invocar
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void iniciarPreparacion()
	{
		StartCoroutine (decrementarContador());
	}

	/// <summary>
	/// Every 0.75 s the current count is shown and then decremented, giving 3, 2, 1. Music starts
	/// after the third tick, about 2.25 s in. contador is never reset, so a second run shows "0"
	/// and starts the music at once.
	/// </summary>
	public IEnumerator decrementarContador() 
	{
		yield return new WaitForSeconds(0.75f);
		administradorUI.setPreparacion (contador.ToString());
		contador--;
		administradorSonidos.playSonidoCuentaRegresiva ();
		if (contador > 0) {
			StartCoroutine (decrementarContador ());
		} else {			
			musica.iniciar ();
		}
	}
}
