using UnityEngine;
// PENDIENTE (issue 3): esqueleto
public class GUITitulo : MonoBehaviour {
	public void habilitarBtnTimeAttack(){ }
	public void habilitarBtnEventos(){ }
	public void verificarEventosNuevos(EstructEventos estructEventos){ }
}
