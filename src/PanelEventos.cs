/*
 * Switches between the public and private event lists like two tabs. Exactly one panel is active,
 * and its button gets colorPanelActivo while the other gets colorPanelInactivo. Start opens the
 * public tab without a sound, and the click handlers play a button sound before applying the same
 * swap.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelEventos : MonoBehaviour {

    public GameObject panelEventosPublicos;
    public GameObject panelEventosPrivados;
    public Color colorPanelActivo;
    public Color colorPanelInactivo;
    public GameObject btnEventosPublicos;
    public GameObject btnEventosPrivados;
    public Text lblEventosPublicos;
    public Text lblEventosPrivados;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    // Use this for initialization
    void Start () {
        // The manager is looked up by name, so a scene without an object called
        // AdministradorBusquedas fails here. The click handlers also depend on
        // administradorSonidos being set at this point.
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        panelEventosPublicos.gameObject.SetActive(true);
        panelEventosPrivados.gameObject.SetActive(false);
        Image imgEventosPublicos = btnEventosPublicos.GetComponent<Image>();
        imgEventosPublicos.color = colorPanelActivo;
        Image imgEventosPrivados = btnEventosPrivados.GetComponent<Image>();
        imgEventosPrivados.color = colorPanelInactivo;
        lblEventosPublicos.text = AdministradorStrings.instancia.estructLenguaje.sponsoredEvents;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Clicking the tab that is already active still plays the sound and reapplies the same state.
    /// </summary>
    public void btnEventosPublicos_Click() {
        administradorSonidos.playSonidoGUIBtn2();
        panelEventosPublicos.gameObject.SetActive(true);
        panelEventosPrivados.gameObject.SetActive(false);
        Image imgEventosPublicos = btnEventosPublicos.GetComponent<Image>();
        imgEventosPublicos.color = colorPanelActivo;
        Image imgEventosPrivados = btnEventosPrivados.GetComponent<Image>();
        imgEventosPrivados.color = colorPanelInactivo;
    }

    /// <summary>
    /// Mirrors btnEventosPublicos_Click with the roles swapped. Panel visibility and button colours
    /// change together so the highlighted tab always matches the visible list.
    /// </summary>
    public void btnEventosPrivados_Click() {
        administradorSonidos.playSonidoGUIBtn2();
        panelEventosPublicos.gameObject.SetActive(false);
        panelEventosPrivados.gameObject.SetActive(true);
        Image imgEventosPublicos = btnEventosPublicos.GetComponent<Image>();
        imgEventosPublicos.color = colorPanelInactivo;
        Image imgEventosPrivados = btnEventosPrivados.GetComponent<Image>();
        imgEventosPrivados.color = colorPanelActivo;
    }
}
