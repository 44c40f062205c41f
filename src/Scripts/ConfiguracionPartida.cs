/*
 * Sets up the split-screen match for one to four human players, based on DatosPartida. inicializar
 * hides the player objects, panels, cameras and result slots beyond the player count. It shows
 * only the divider panel for that count and gives each remaining player a camera viewport and UI
 * anchors from LayoutJugadores. A flag guards it, so Start and getTipoPregunta can both call it
 * safely. Without DatosPartida it falls back to a single player. The remaining methods report
 * whether a player number is active and which question types the match uses.
 */
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 168 // variable declared but not used.
#pragma warning disable 219 // variable assigned but not used.

public class ConfiguracionPartida : MonoBehaviour 
{
    //Objetos editoriales
    public List<GameObject> listaJugadoresH;
    /// <summary>
    /// Built in inicializar from AdministradorBusquedas, in player order 1 to 4.
    /// </summary>
    List<GameObject> listaPanelesUI;
    List<GameObject> listaPanelesGameOver;
    public List<GameObject> listaCamaras;
    public List<GameObject> listaResultados;
    public List<GameObject> listaPanelesDivisiones;
    public GameObject jugadoresPC;

    //Objetos
    AdministradorBusquedas administradorBusquedas;
    AdministradorDatos administradorDatos;
    AjustesUI ajustesUI;
    LayoutJugadores layoutJugadores;

    //Variables
    public int cantidadJugadoresH=1;
    int maxCantidadJugadoresH=4;
    ETipoPregunta tipoPregunta;    

    /// <summary>
    /// Makes inicializar run its body only once; later calls do nothing.
    /// </summary>
    bool inicializado=false;

    void Start () 
    {
        inicializar();
    }

    public void inicializar()
    {
        if(!inicializado)
        {
            administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            administradorDatos=administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
            ajustesUI=this.gameObject.GetComponent<AjustesUI>();

            listaPanelesUI=new List<GameObject>();
            listaPanelesUI.Add(administradorBusquedas.getPanelJugador1());
            listaPanelesUI.Add(administradorBusquedas.getPanelJugador2());
            listaPanelesUI.Add(administradorBusquedas.getPanelJugador3());
            listaPanelesUI.Add(administradorBusquedas.getPanelJugador4());

            listaPanelesGameOver=new List<GameObject>();
            listaPanelesGameOver.Add(administradorBusquedas.getPanelGameOver1());
            listaPanelesGameOver.Add(administradorBusquedas.getPanelGameOver2());
            listaPanelesGameOver.Add(administradorBusquedas.getPanelGameOver3());
            listaPanelesGameOver.Add(administradorBusquedas.getPanelGameOver4());

            // Used when no DatosPartida singleton exists.
            cantidadJugadoresH=1;

            if(DatosPartida.instancia!=null)
            {   
                cantidadJugadoresH=DatosPartida.instancia.cantidadJugadores;
            }

            layoutJugadores=this.gameObject.GetComponent<LayoutJugadores>();

            // Walks down from the last slot. With 2 players, i takes 3 and then 2, hiding players
            // 4 and 3 and leaving slots 0 and 1 active. With 4 players the loop does not run.
            for(int i=maxCantidadJugadoresH-1;i>cantidadJugadoresH-1;i--)
            {
                listaJugadoresH[i].SetActive(false);
                listaPanelesUI[i].SetActive(false);
                listaPanelesGameOver[i].SetActive(false);
                listaCamaras[i].SetActive(false);
                listaResultados[i].SetActive(false);
            }

            for(int i=0;i<listaPanelesDivisiones.Count;i++)
            {
                // Divider panels are indexed by player count minus one, so with 3 players only
                // listaPanelesDivisiones[2] is shown.
                if(i==cantidadJugadoresH-1)
                {
                    listaPanelesDivisiones[i].SetActive(true);
                }
                else
                {
                    listaPanelesDivisiones[i].SetActive(false);
                }
            }

            for(int i=0;i<cantidadJugadoresH;i++)
            {
                //Layout Camaras
                EstructLayoutJugador estructLayout=layoutJugadores.getEstructLayoutJugador(i+1, cantidadJugadoresH);
                // The layout is requested with a 1-based player number and the total count. The
                // same panel anchors go to both the HUD and the game-over panel, so both sit over
                // that player's viewport.
                listaCamaras[i].GetComponent<Camera>().rect=estructLayout.viewPort;
                
                //Layout PanelesUI
                RectTransform rectPanelUI=listaPanelesUI[i].GetComponent<RectTransform>();
                rectPanelUI.anchorMin=estructLayout.panel.anchorMin;
                rectPanelUI.anchorMax=estructLayout.panel.anchorMax;

                //Layout PanelesGameOver
                RectTransform rectPanelGameOver=listaPanelesGameOver[i].GetComponent<RectTransform>();
                rectPanelGameOver.anchorMin=estructLayout.panel.anchorMin;
                rectPanelGameOver.anchorMax=estructLayout.panel.anchorMax;
            }

            //Layout PanelPregunta
            GameObject panelPregunta=listaPanelesUI[0].transform.Find("PanelPregunta").gameObject;
            // Only player 1's question panel is moved. Its anchors' vertical value becomes 0.1 for
            // a single player and 0 for split screen; the horizontal anchors keep their values.
            Vector2 v2Min=panelPregunta.GetComponent<RectTransform>().anchorMin;
            Vector2 v2Max=panelPregunta.GetComponent<RectTransform>().anchorMax;

            if(cantidadJugadoresH==1)
            {
                v2Min.y=0.1f;
                v2Max.y=0.1f;
            }
            else
            {
                v2Min.y=0.0f;
                v2Max.y=0.0f;
            }

            panelPregunta.GetComponent<RectTransform>().anchorMin=v2Min;
            panelPregunta.GetComponent<RectTransform>().anchorMax=v2Max;

            // Set before the AjustesUI calls, so any call back into inicializar from them returns
            // at once.
            inicializado=true;

            ajustesUI.ajustarPanelAcciones(cantidadJugadoresH);
            ajustesUI.ajustarPanelPregunta(cantidadJugadoresH);

            // Computer opponents are hidden only when DatosPartida turns them off; with no
            // DatosPartida they stay as placed in the scene.
            if(DatosPartida.instancia!=null && !DatosPartida.instancia.utilizarJugadoresPC)
            {
                jugadoresPC.SetActive(false);	
            }

            // With several humans, each player gets the color for its slot index. A lone player
            // uses the material index chosen in DatosPartida, or 0 without it.
            if(cantidadJugadoresH>1)
            {
                for(int i=0;i<cantidadJugadoresH;i++)
                {
                    listaJugadoresH[i].GetComponentInChildren<JugadorColor>().asignarNuevoColor(i);
                }
            }
            else
            {
                listaJugadoresH[0].GetComponentInChildren<JugadorColor>().asignarNuevoColor(DatosPartida.instancia!=null ? DatosPartida.instancia.indiceMaterialJugadorH1 : 0);
            }
        }
    }
    
	//Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Player numbers are 1-based. With 3 players, numbers 1 to 3 return true and 4 returns false.
    /// Only the upper bound is checked, so 0 or negative numbers also return true.
    /// </summary>
    public bool verificarJugadorActivo(int numeroJugador)
    {
        bool esActivo=false;

        if(numeroJugador<=cantidadJugadoresH)
        {
            esActivo=true;
        }

        return esActivo;   
    }

    /// <summary>
    /// Calls inicializar first so it can be used before Start has run.
    /// </summary>
    public ETipoPregunta getTipoPregunta()
    {
        inicializar();

        return tipoPregunta;
    }

    /// <summary>
    /// Builds the list in the fixed order suma, resta, multiplicacion, division from the
    /// DatosPartida flags. If no flag is set, or DatosPartida is missing, it returns only suma, so
    /// callers always get at least one type.
    /// </summary>
    public List<ETipoPregunta> getListaTipoPregunta()
    {
        List<ETipoPregunta> listaTipoPregunta=new List<ETipoPregunta>();

        if(DatosPartida.instancia!=null)
        {
            if(DatosPartida.instancia.suma)
            {
                listaTipoPregunta.Add(ETipoPregunta.suma);
            }
            if(DatosPartida.instancia.resta)
            {
                listaTipoPregunta.Add(ETipoPregunta.resta);
            }
            if(DatosPartida.instancia.multiplicacion)
            {
                listaTipoPregunta.Add(ETipoPregunta.multiplicacion);
            }
            if(DatosPartida.instancia.division)
            {
                listaTipoPregunta.Add(ETipoPregunta.division);
            }
        }
        
        if(listaTipoPregunta.Count==0)
        {
            listaTipoPregunta.Add(ETipoPregunta.suma);
        }

        return listaTipoPregunta;
    }
}
