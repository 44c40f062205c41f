using UnityEngine;

public class Musica : MonoBehaviour
{
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorDatos administradorDatos;

	public bool iniciarAutomaticamente = true;

	// Use this for initialization
	void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
    }

	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Playback starts only when this is called. It needs an AudioSource on this object.
	/// </summary>
	public void iniciar()
	{
		GetComponent<AudioSource>().Play();
	}
}
