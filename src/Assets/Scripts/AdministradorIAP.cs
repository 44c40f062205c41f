using UnityEngine;
// PENDIENTE (issue 6): esqueleto
public class AdministradorIAP : MonoBehaviour {
	public static AdministradorIAP instancia = null;
	public void comprarQuitarAnuncios(){ }
	public void comprarJugadorBlanco(){ }
	public void comprarJugadorNegro(){ }
}
