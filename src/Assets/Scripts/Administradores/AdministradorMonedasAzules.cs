using UnityEngine;

public class AdministradorMonedasAzules : MonoBehaviour {
	// Use this for initialization
	void Start () {
		//si el modo de juego no es monedas azules y este objeto se instancia inmediatamente se destruye
		if (DatosPartida.instancia.tipoObjetivo != ETipoObjetivo.monedasAzules) {
			// Destroys the whole object, children included, for any other objective type.
			Destroy (this.gameObject);
		}

	}
	// Update is called once per frame
	void Update () {
	
	}	
}
