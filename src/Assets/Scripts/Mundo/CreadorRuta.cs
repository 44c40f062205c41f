using System.Collections.Generic;
using UnityEngine;

/// <summary>Arma la pista de la partida: instancia la pista y los objetos que eligió el jugador (DatosPartida.prefabPista
/// y prefabObjetos) y pasa los puntos de ruta de la pista (hijos de su objeto "Ruta", nombrados "x-n" desde 1) a la ruta
/// de la escena, que recorren los competidores. Cada competidor y cada contenedor de objetos la pide al iniciar; se
/// arma una sola vez.</summary>
public class CreadorRuta : MonoBehaviour {
	private bool rutaCreada;

	public void crearRuta(){
		if (rutaCreada) {
			return;
		}
		rutaCreada = true;
		AdministradorBusquedas administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		GameObject ruta = administradorBusquedas.getRuta ();

		if (DatosPartida.instancia.prefabPista != null) {
			GameObject pista = Instantiate (DatosPartida.instancia.prefabPista, transform.position, transform.rotation);
			pista.transform.parent = transform;
			Transform puntosPista = pista.transform.Find ("Ruta");
			if (puntosPista != null) {
				List<Transform> listaPuntos = new List<Transform> ();
				foreach (Transform punto in puntosPista) {
					listaPuntos.Add (punto);
				}
				for (int i = 0; i < listaPuntos.Count; i++) {
					listaPuntos [i].parent = ruta.transform;
				}
			}
		}
		if (DatosPartida.instancia.prefabObjetos != null) {
			GameObject objetos = Instantiate (DatosPartida.instancia.prefabObjetos, transform.position, transform.rotation);
			objetos.transform.parent = transform;
		}
	}
}
