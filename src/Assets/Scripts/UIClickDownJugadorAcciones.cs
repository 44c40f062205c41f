/*
 * Passes a press on an on-screen control to GUIAcciones, choosing the action from the tipoAccion
 * set on each button.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIClickDownJugadorAcciones : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	//Componentes
	public GUIAcciones guiAcciones;
	//fin componentes

	//Variables
	public ETipoAccion tipoAccion;
	//fin variables

	public enum ETipoAccion
	{
		MoverIzq,
		MoverDer,
		Saltar,
		Atacar
	}

	// Use this for initialization
	void Start ()
	{

	}

	public void OnPointerDown (UnityEngine.EventSystems.PointerEventData eventData)
	{
		// Acts only on press; the release and exit handlers are empty, so each press makes one
		// call and holding the button adds nothing.
		switch (tipoAccion) {
		case ETipoAccion.MoverIzq:
			guiAcciones.moverIzq ();
			break;

		case ETipoAccion.MoverDer:
			guiAcciones.moverDer ();
			break;

		case ETipoAccion.Saltar:
			guiAcciones.saltar ();
			break;

		case ETipoAccion.Atacar:
			guiAcciones.atacar ();
			break;
		}

	}

	public void OnPointerUp (UnityEngine.EventSystems.PointerEventData eventData)
	{
	}

	public void OnPointerExit (UnityEngine.EventSystems.PointerEventData eventData)
	{
	}
}
