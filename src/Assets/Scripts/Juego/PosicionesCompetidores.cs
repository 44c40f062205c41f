using UnityEngine;
// PENDIENTE (issue 4): esqueleto
public class PosicionesCompetidores : MonoBehaviour {
	public int getLugarCompetidor(GameObject competidor){ return 1; }
	public void notificarFinJugador(GameObject competidor){ }
	public void notificarJugadorRetirado(GameObject competidor){ }
}
