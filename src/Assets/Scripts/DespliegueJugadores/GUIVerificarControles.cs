using UnityEngine;
using System.Collections;

public class GUIVerificarControles : MonoBehaviour
{
	//PUBLIC
	
	//PRIVATE
	public PanelLoading panelLoading;
	private bool cargandoNivel;
	
	public GUIVerificarControles ()
	{
	
	}
	
	private void Start ()
	{
	
	}
	
	private void Update ()
	{
	
	}

	public void btnRegresar_Click ()
	{
		// The name string must match the coroutine's method name exactly. Renaming the method
		// breaks this call without a compile error.
		StartCoroutine ("abrirEscena", Escenas.titulo);
	}

	/// <summary>
	/// Corutina que realiza la apertura de la escena solicitada
	/// </summary> 
	private IEnumerator abrirEscena (string nombreEscena)
	{
		// se preguntar que no se esta cagando el escenario para permitir realizar esta accion
		if (!cargandoNivel) {
			// This flag is never cleared, so only the first request ever runs. Later clicks do
			// nothing while the scene changes.
			cargandoNivel = true;
			// se solicita activar un indicador de carga 
			if (panelLoading != null) {
				panelLoading.mostrar ();
			}
			// se espera un tiempo establecido
			yield return new WaitForSeconds (0.35f);
			// "quit" is reserved and closes the application instead of loading a scene.
			if (nombreEscena != "quit") {				
				Application.LoadLevel (nombreEscena);
			} else {
				Application.Quit ();
				Debug.Log ("Have Quit");
			}		
		}
	}
}
