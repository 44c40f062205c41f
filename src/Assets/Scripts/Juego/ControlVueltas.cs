using UnityEngine;
// PENDIENTE (issue 4): esqueleto
public class ControlVueltas : MonoBehaviour {
	public int getTotalVueltas(){ return DatosPartida.instancia.totalVueltas; }
}
