using UnityEngine;
// PENDIENTE (issue 3): esqueleto
public class Dialogo : MonoBehaviour {
	public void mostrarPorTiempo(string mensaje, ETipoDialogo tipoDialogo, float segundos, EColorDialogo color, ETipoAccionBtnDialogo tipoAccion = ETipoAccionBtnDialogo.Ninguno, bool mostrarBoton = false){ }
	public void ocultar(){ }
}
