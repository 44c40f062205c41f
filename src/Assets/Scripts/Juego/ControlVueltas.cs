using UnityEngine;

/// <summary>Va en el objeto Juego: entrega a cada competidor el total de vueltas de la carrera, el que trae
/// DatosPartida del nivel, evento o partida elegidos.</summary>
public class ControlVueltas : MonoBehaviour {
	public int getTotalVueltas(){
		// Read fresh on every call. Throws if DatosPartida.instancia is null.
		return DatosPartida.instancia.totalVueltas;
	}
}
