using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-player panel; at start it only localizes the ready label.
/// </summary>
public class PanelJugador : MonoBehaviour 
{
    public Text lblListo;

    private GameObject panelBotonesMobile;
    private GameObject panelBotonesGamePad;
    private GameObject panelAcciones;

	// Use this for initialization
	void Start () 
    {
        lblListo.text = AdministradorStrings.instancia.estructLenguaje.ready;
	}

	// Update is called once per frame
	void Update () 
    {
		
	}
}
