using UnityEngine;
// PENDIENTE (issue 4): esqueleto
public class ControlTiempoRegresivo : MonoBehaviour {
	public void incrementarTiempoPorRespuestaCorrecta(){ }
	public void decrementarTiempoPorRespuestaIncorrecta(){ }
	public void incrementarTiempoPorVuelta(){ }
}
