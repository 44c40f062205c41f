using System.Collections.Generic;
using UnityEngine;

/// <summary>Va en el objeto Juego: lleva el puesto de cada competidor (humano o PC). Primero van los que terminaron,
/// en el orden en que llegaron; después los que siguen en carrera, según cuánto de la ruta recorrieron; al final
/// los que se retiraron (cayeron al vacío), que salen de la clasificación.</summary>
public class PosicionesCompetidores : MonoBehaviour {
	private List<GameObject> listaTerminaron = new List<GameObject> ();
	private List<GameObject> listaRetirados = new List<GameObject> ();

	public int getLugarCompetidor(GameObject competidor){
		int indiceTermino = listaTerminaron.IndexOf (competidor);
		if (indiceTermino >= 0) {
			return indiceTermino + 1;
		}
		List<MovimientoRuta> listaEnCarrera = obtenerCompetidoresEnCarrera ();
		int indiceRetiro = listaRetirados.IndexOf (competidor);
		if (indiceRetiro >= 0) {
			//el último en retirarse llegó más lejos que los anteriores
			return listaTerminaron.Count + listaEnCarrera.Count + (listaRetirados.Count - indiceRetiro);
		}
		float recorrido = competidor.GetComponent<MovimientoRuta> ().getPorcentajeTotalRecorrido ();
		int lugar = listaTerminaron.Count + 1;
		for (int i = 0; i < listaEnCarrera.Count; i++) {
			if (listaEnCarrera [i].gameObject != competidor && listaEnCarrera [i].getPorcentajeTotalRecorrido () > recorrido) {
				lugar++;
			}
		}
		return lugar;
	}

	public void notificarFinJugador(GameObject competidor){
		if (!listaTerminaron.Contains (competidor) && !listaRetirados.Contains (competidor)) {
			listaTerminaron.Add (competidor);
		}
	}

	public void notificarJugadorRetirado(GameObject competidor){
		if (!listaTerminaron.Contains (competidor) && !listaRetirados.Contains (competidor)) {
			listaRetirados.Add (competidor);
		}
	}

	//los competidores activos de la escena que aún no terminaron ni se retiraron
	private List<MovimientoRuta> obtenerCompetidoresEnCarrera(){
		List<MovimientoRuta> lista = new List<MovimientoRuta> ();
		MovimientoRuta[] competidores = FindObjectsOfType<MovimientoRuta> ();
		for (int i = 0; i < competidores.Length; i++) {
			GameObject go = competidores [i].gameObject;
			if (!listaTerminaron.Contains (go) && !listaRetirados.Contains (go)) {
				lista.Add (competidores [i]);
			}
		}
		return lista;
	}
}
