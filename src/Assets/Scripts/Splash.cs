/*
 * Splash screen: fills a progress bar through iTween and then opens the title scene, or the
 * configuration scene if the saved app data lacks an install id or a name.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	public UnityEngine.UI.Slider slider;

	public float tiempoCarga = 2f;
	public float tiempoCargaIncrementoIOS = 6;


	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			tiempoCarga = tiempoCarga + tiempoCargaIncrementoIOS;
		}
		// iTween calls actualizarBarra and cargarEscena by name, so renaming either method breaks
		// the callbacks; on iPhone the default duration becomes 2 + 6 = 8 seconds.
		iTween.ValueTo(this.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", tiempoCarga, "onupdate", "actualizarBarra", "oncomplete", "cargarEscena"));

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void actualizarBarra(float valor){
		if (slider != null){
			slider.value = Mathf.Clamp01(valor);
		}
	}

	public void cargarEscena(){
		EstructDatosApp datosApp = AdministradorDatos.instancia.getDatos();


		// Both the device install id and the player name must be non-empty to skip configuration.
		if (datosApp.idInstalacionDispositivo != string.Empty && datosApp.nombre != string.Empty){
			StartCoroutine("abrirEscena", Escenas.titulo);
		}else{
			StartCoroutine("abrirEscena", Escenas.configuracion);
		}
	}

	private IEnumerator abrirEscena(string nombreEscena){
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			tiempoCarga = tiempoCarga + tiempoCargaIncrementoIOS;
		}
		yield return new WaitForSeconds(1f);

		if (nombreEscena != "quit"){
			Application.LoadLevel(nombreEscena);
		}else{
			Application.Quit();
			Debug.Log("Have Quit");
		}
	}
}
