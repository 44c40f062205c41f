/*
 * Shows which of one player's controls are held on that player's panel. Each frame
 * asignarColoresInactivo resets the buttons to idle colours, then the single-action methods turn
 * the matching button green. Start finds the ten button objects by child name under the parent
 * panel and reads the player number from that panel's name. VerificarInput calls these methods in
 * that order. Setting colours before the reset would wipe the highlights, and skipping the reset
 * would leave buttons green after release.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIVerificarAcciones : MonoBehaviour
{
	//PUBLIC
	public GameObject btnSaltarAlternativo;
	public GameObject btnAtacarAlternativo;
	public GameObject btnMovimientoArriba;
	public GameObject btnMovimientoAbajo;
	public GameObject btnMovimientoIzq;
	public GameObject btnMovimientoDer;
	public GameObject btnAccionIzq;
	public GameObject btnAccionDer;
	public GameObject btnAccionArriba;
	public GameObject btnAccionAbajo;
	//PRIVATE
	private int indiceJugador;
	/// <summary>
	/// Idle colour for the movement, jump and attack buttons; the four answer buttons go back to
	/// white instead.
	/// </summary>
	private Color colorInactivo = new Color (0.16f, 0.2f, 0.25f);
	private Color colorInactivoAcciones = Color.white;
	private Color colorActivo = Color.green;

	public GUIVerificarAcciones ()
	{

	}

	private void Start ()
	{
		// Takes the text after the first '-' in the parent's name, e.g. "PanelJugador-02" gives 2;
		// a name with no '-' or with non-numeric text after it throws here, before any button is
		// looked up.
		indiceJugador = int.Parse (gameObject.transform.parent.gameObject.name.Split ('-') [1]);

		GameObject panelJugador = gameObject.transform.parent.gameObject;

		// These lookups replace any Inspector assignment; a name that is not found leaves the
		// field null, and the colour methods then throw on it.
		btnSaltarAlternativo = buscarObjetoEn (panelJugador, "SaltarIzq");
		// The attack button is the child named "SaltarDer".
		btnAtacarAlternativo = buscarObjetoEn (panelJugador, "SaltarDer");
		btnMovimientoArriba = buscarObjetoEn (panelJugador, "MovimientoArriba");
		btnMovimientoAbajo = buscarObjetoEn (panelJugador, "MovimientoAbajo");
		btnMovimientoIzq = buscarObjetoEn (panelJugador, "MovimientoIzq");
		btnMovimientoDer = buscarObjetoEn (panelJugador, "MovimientoDer");
		btnAccionIzq = buscarObjetoEn (panelJugador, "AccionIzq");
		btnAccionDer = buscarObjetoEn (panelJugador, "AccionDer");
		btnAccionArriba = buscarObjetoEn (panelJugador, "AccionArriba");
		btnAccionAbajo = buscarObjetoEn (panelJugador, "AccionAbajo");
	}

	// Update is called once per frame
	private void Update ()
	{

	}

	public void asignarColoresInactivo ()
	{
		btnSaltarAlternativo.GetComponent<Image> ().color = colorInactivo;
		btnAtacarAlternativo.GetComponent<Image> ().color = colorInactivo;
		btnMovimientoArriba.GetComponent<Image> ().color = colorInactivo;
		btnMovimientoAbajo.GetComponent<Image> ().color = colorInactivo;
		btnMovimientoIzq.GetComponent<Image> ().color = colorInactivo;
		btnMovimientoDer.GetComponent<Image> ().color = colorInactivo;
		btnAccionIzq.GetComponent<Image> ().color = colorInactivoAcciones;
		btnAccionDer.GetComponent<Image> ().color = colorInactivoAcciones;
		btnAccionArriba.GetComponent<Image> ().color = colorInactivoAcciones;
		btnAccionAbajo.GetComponent<Image> ().color = colorInactivoAcciones;
	}

	public void saltarAlternativo ()
	{
		btnSaltarAlternativo.GetComponent<Image> ().color = colorActivo;
	}

	public void atacarAlternativo ()
	{
		btnAtacarAlternativo.GetComponent<Image> ().color = colorActivo;
	}

	/// <summary>
	/// Lights the same button as saltarAlternativo.
	/// </summary>
	public void neurometro ()
	{
		btnSaltarAlternativo.GetComponent<Image> ().color = colorActivo;
	}

	public void movimientoArriba ()
	{
		btnMovimientoArriba.GetComponent<Image> ().color = colorActivo;
	}

	public void movimientoAbajo ()
	{
		btnMovimientoAbajo.GetComponent<Image> ().color = colorActivo;
	}

	public void moverIzq ()
	{
		btnMovimientoIzq.GetComponent<Image> ().color = colorActivo;
	}

	public void moverDer ()
	{
		btnMovimientoDer.GetComponent<Image> ().color = colorActivo;
	}

	/// <summary>
	/// 1 lights the left answer button, 2 the top, 3 the right and 4 the bottom; any other value
	/// changes nothing.
	/// </summary>
	public void recibirRespuesta (int indice)
	{
		switch (indice) {
		case 1:
			btnAccionIzq.GetComponent<Image> ().color = colorActivo;
			break;
		case 2:
			btnAccionArriba.GetComponent<Image> ().color = colorActivo;
			break;
		case 3:
			btnAccionDer.GetComponent<Image> ().color = colorActivo;
			break;
		case 4:
			btnAccionAbajo.GetComponent<Image> ().color = colorActivo;
			break;
		}
	}

	/// <summary>
	/// Searches the object itself and its active descendants by exact name; the loop does not stop
	/// at a match, so the last match in hierarchy order wins, and null is returned when none
	/// matches.
	/// </summary>
	private GameObject buscarObjetoEn (GameObject objeto, string nombre)
	{
		GameObject go = null;
		Transform[] listaHijos = objeto.transform.GetComponentsInChildren<Transform> ();

		foreach (Transform t in listaHijos) {				
			if (t.name == nombre) {				
				go = t.gameObject;
			}
		}

		return go;
	}
}
