/*
 * Resizes each player's action and question panels to suit the screen size class. On first use it
 * caches, from AdministradorUI, the action and question panel lists, one panel per player in
 * player order. The adjust methods then set the height of the first cantidadJugadores panels and
 * keep the width delta at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class AjustesUI : MonoBehaviour {

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorUI administradorUI;

    private List<GameObject> listaPanelesAcciones;
    private List<GameObject> listaPanelesPregunta;

    private bool inicializado;

    /// <summary>
    /// Start fills the cache early; both public methods also call inicializar, so they work even if
    /// called before Start.
    /// </summary>
    private void Start () {
        inicializar();
    }

    private void Update () {
		
	}

    private void inicializar() {
        if (!inicializado) {
            administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();

            listaPanelesAcciones = administradorUI.getListaPanelesAcciones();
            listaPanelesPregunta = administradorUI.getListaPanelesPregunta();

            inicializado = true;
        }
    }

    /// <summary>
    /// Heights come from the size class returned by getTipoPantalla(); any other class leaves the
    /// panel unchanged. A count larger than the cached list throws.
    /// </summary>
    public void ajustarPanelAcciones(int cantidadJugadores) {
        inicializar();

        for (int i = 0; i < cantidadJugadores; i++) {
            GameObject panelAcciones = listaPanelesAcciones[i];
            RectTransform rt = panelAcciones.GetComponent<RectTransform>();
            switch (GUIAdaptadorResolucion.getTipoPantalla()) {
                case TipoPantalla.XL:
                    rt.sizeDelta = new Vector2(0, 440);
                    break;
                case TipoPantalla.L:
                    rt.sizeDelta = new Vector2(0, 325);
                    break;
                case TipoPantalla.M:
                    rt.sizeDelta = new Vector2(0, 210);
                    break;
                case TipoPantalla.S:
                    rt.sizeDelta = new Vector2(0, 200);
                    break;
                default:
                    break;
            }
        }
    }

    public void ajustarPanelPregunta(int cantidadJugadores) {
        inicializar();

        for (int i = 0; i < cantidadJugadores; i++) {
            GameObject panelPregunta = listaPanelesPregunta[i];
            RectTransform rt = panelPregunta.GetComponent<RectTransform>();
            // Unlike the action panels, the player count is passed to the classifier here, so the
            // size class can differ; M and S both give 200.
            switch (GUIAdaptadorResolucion.getTipoPantalla(cantidadJugadores)) {
                case TipoPantalla.XL:
                    rt.sizeDelta = new Vector2(0, 300);
                    break;
                case TipoPantalla.L:
                    rt.sizeDelta = new Vector2(0, 250);
                    break;
                case TipoPantalla.M:
                    rt.sizeDelta = new Vector2(0, 200);
                    break;
                case TipoPantalla.S:
                    rt.sizeDelta = new Vector2(0, 200);
                    break;
                default:
                    break;
            }
        }
    }
}
