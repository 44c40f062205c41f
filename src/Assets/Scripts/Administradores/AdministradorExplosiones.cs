using UnityEngine;
/// <summary>
/// Creates short-lived explosion effects. Each creator instantiates its prefab at the given
/// position with this manager's rotation, then schedules it for removal.
/// </summary>
public class AdministradorExplosiones : MonoBehaviour {
	public GameObject prefabExplosionFuerteBloqueLiviano; //se asigna en el inspector
	public GameObject prefabExplosionSuaveBloqueLiviano; //se asigna en el inspector
	public GameObject prefabExplosionFuerteRoca; //se asigna en el inspector
	public GameObject prefabExplosionSuaveRoca; //se asigna en el inspector
	public GameObject prefabExplosionItem; //se asigna en el inspector
	/// <summary>
	/// Lifetime in seconds of every explosion instance. All five creators share it, so changing it
	/// shortens or lengthens all of them.
	/// </summary>
	private float tiempoDestruccionExplosion = 0.5f;
	//Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	//se crea la explosiòn en la posición del bloque que se destruyo y se la destruye después de instanciarla
	public void crearExplosionFuerteBloqueLiviano(Vector3 posicion){
		// The rotation comes from this manager's transform, not from the block or item that was
		// destroyed.
		GameObject nuevaExplosion = Instantiate (prefabExplosionFuerteBloqueLiviano,posicion,transform.rotation);
		// No reference is kept; the instance removes itself 0.5 s later.
		Destroy (nuevaExplosion, tiempoDestruccionExplosion);
	}
	//se crea la explosiòn en la posición del bloque que se destruyo y se la destruye después de instanciarla
	public void crearExplosionSuaveBloqueLiviano(Vector3 posicion){
		GameObject nuevaExplosion = Instantiate (prefabExplosionSuaveBloqueLiviano,posicion,transform.rotation);
		Destroy (nuevaExplosion, tiempoDestruccionExplosion);
	}
	//se crea la explosiòn en la posición del bloque que se destruyo y se la destruye después de instanciarla
	public void crearExplosionFuerteRoca(Vector3 posicion){
		GameObject nuevaExplosion = Instantiate (prefabExplosionFuerteRoca,posicion,transform.rotation);
		Destroy (nuevaExplosion, tiempoDestruccionExplosion);
	}
	//se crea la explosiòn en la posición del bloque que se destruyo y se la destruye después de instanciarla
	public void crearExplosionSuaveRoca(Vector3 posicion){
		GameObject nuevaExplosion = Instantiate (prefabExplosionSuaveRoca,posicion,transform.rotation);
		Destroy (nuevaExplosion, tiempoDestruccionExplosion);
	}
	//se crea la explosiòn en la posición del item que se recogio y se la destruye después de instanciarla
	public void crearExplosionItem(Vector3 posicion){
		GameObject nuevaExplosion = Instantiate (prefabExplosionItem,posicion,transform.rotation);
		Destroy (nuevaExplosion, tiempoDestruccionExplosion);
	}
}
