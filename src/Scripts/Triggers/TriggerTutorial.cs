/*
 * Drives the tutorial from trigger volumes: when the human competitor enters one, it either
 * switches the game between the Activo and Tutorial states or shows a timed, localized hint in the
 * bottom dialog. Start resolves the game and dialog references once through the scene object named
 * "AdministradorBusquedas". OnTriggerEnter then picks the action from the enum set on each
 * instance. Afterwards it disables itself, so each trigger fires once.
 */
using UnityEngine;
/// <summary>
/// Habilitar y deshabilitar las preguntas en el tutorial.
/// </summary>
public class TriggerTutorial : MonoBehaviour {
	/// <summary>
	/// Set per instance in the Inspector; it is the only input that decides which case in
	/// OnTriggerEnter runs.
	/// </summary>
	public ETipoTriggerTutorial triggerTutorial;
	private AdministradorBusquedas administradorBusquedas;
	private Juego juego;
	private Dialogo dialogo;

	// Use this for initialization
	void Start () {
		// Found by name once at Start, so an object with that exact name must already be in the
		// scene.
		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		juego = administradorBusquedas.getJuego ().GetComponent<Juego> ();
		GameObject panelDialogo = administradorBusquedas.getPanelDialogo ();
		// The dialog panel is optional here; without it dialogo stays null.
		if (panelDialogo != null) {
			dialogo = panelDialogo.GetComponent<Dialogo> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider colisionador){
		Competidor competidor = colisionador.GetComponent<Competidor> ();
		// Colliders without a Competidor, or non-human competitors, are ignored and leave the
		// trigger active for a later entry.
		if ((competidor != null) && (competidor.esHumano ())) {
			switch (triggerTutorial) {
			case ETipoTriggerTutorial.habilitarPreguntas:
				// Hides any visible hint before returning the game to Activo, the state in which
				// questions are enabled.
				dialogo.ocultar ();
				juego.setEstado (EstadoJuego.Activo);
				break;
			case ETipoTriggerTutorial.deshabilitarPreguntas:
				// Setting the Tutorial state is what turns questions off.
				juego.setEstado (EstadoJuego.Tutorial);
				break;
			case ETipoTriggerTutorial.dialogoEntrenarMente:
				// Each hint case differs only in its localized text and colour, which alternates
				// between purple and light blue. All show for 4 seconds in the bottom dialog with
				// no button action.
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.trainMind, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
					break;
			case ETipoTriggerTutorial.dialogoInicio:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.teachBasics, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoIzqDer:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.swipeLeftRight, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoSaltar:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.swipeUp, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoRodar:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.swipeDown, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoMonedas:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.collectCoins, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoPreguntas01:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.getReady, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoPreguntas02:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.answerCorrectly, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoPreguntas03:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.wellDone, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoPreguntas04:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.progressToTougherChallenges, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoPreguntas05:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.mathChampion, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoFin:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.readyToCompete, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Celeste, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			case ETipoTriggerTutorial.dialogoNeurometro:
				dialogo.mostrarPorTiempo(AdministradorStrings.instancia.estructLenguaje.fullNeurometer, ETipoDialogo.DialogoInferior, 4f, EColorDialogo.Morado, ETipoAccionBtnDialogo.Ninguno, false);
				break;
			// Unlisted enum values do nothing but still reach the deactivation below.
			default:
				break;
			}
			// Disabling the GameObject makes the trigger one-shot. It runs for every case, but
			// only after a human competitor has entered.
			this.gameObject.SetActive (false);
		}
	}
	
}
