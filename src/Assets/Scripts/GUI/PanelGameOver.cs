/*
 * Drives the end-of-match results screen. Start looks up the sound and data managers, shows either
 * the score labels or the position and time labels depending on the game mode, sizes the
 * wrong-answer text, and opens the results tab and the country scores subtab with their button
 * tints. Click handlers switch between three top tabs (results, wrong answers, scores) and three
 * score subtabs (country, global, friends), each playing a button sound and recoloring its
 * buttons. Other code fills the labels through the setters, appends wrong answers one at a time
 * and passes score lists that become rows. The handlers use administradorSonidos, so they depend
 * on Start having run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PanelGameOver : MonoBehaviour 
{
    public GameObject panelResultados;
    public GameObject panelRespuestasIncorrectas;
    public GameObject panelPuntuaciones;
    public GameObject panelPuntuacionesPais;
    public GameObject panelPuntuacionesGlobal;
    public GameObject panelPuntuacionesAmigos;

    public Color colorPanelActivo;
    public Color colorPanelInactivo;
    /// <summary>
    /// Tint for a score row whose indicador is "1" in setPuntuaciones.
    /// </summary>
    public Color colorPanelPuntuacionJugador;

    public GameObject btnPuntuacionesPais;
    public GameObject btnPuntuacionesGlobal;
    public GameObject btnPuntuacionesAmigos;

    /// <summary>
    /// Top tab buttons; each top-tab handler sets the chosen one to colorPanelActivo and the other
    /// two to colorPanelInactivo.
    /// </summary>
    public GameObject btnResultados;
    public GameObject btnSoluciones;
    public GameObject btnPuntuaciones;
    
    public GameObject panelImgPuesto;
    public GameObject lblPuesto;
    public GameObject lblTiempo;
    public GameObject lblPuntuacion;
    public GameObject lblPuntuacionValor;
    public GameObject lblMejorPuntuacionTiempo;
	public GameObject lblRespuestasCorrectas;
    public GameObject lblRespuestasIncorrectas;

    /// <summary>
    /// Multi-line labels that agregarRespuestaIncorrecta appends to, one line per wrong answer; the
    /// parent of lblSolucionesAEquivocaciones is resized to fit.
    /// </summary>
    public GameObject lblSolucionesAEquivocaciones;
    public GameObject lblRespuestasJugador;
    public GameObject lblRespuestaCorrecta;
    public GameObject lblTuRespuesta;

    public GameObject lblNivelSumas;
    public GameObject lblValorNivelSumas;
    public GameObject lblNivelRestas;
    public GameObject lblValorNivelRestas;
    public GameObject lblNivelMultiplicaciones;
    public GameObject lblValorNivelMultiplicaciones;
    public GameObject lblNivelDivisiones;
    public GameObject lblValorNivelDivisiones;
    
    /// <summary>
    /// Show "+N" gains, filled by setDetalleRespuestasCorrectas from list entries 0 to 3 in the
    /// order Sumas, Restas, Multiplicaciones, Divisiones.
    /// </summary>
    public GameObject lblIncrementoSumas;
    public GameObject lblIncrementoRestas;
    public GameObject lblIncrementoMultiplicaciones;
    public GameObject lblIncrementoDivisiones;

    public GameObject lblMejoresPuntuacionesPorPais;
    public GameObject lblMejoresPuntuacionesGlobal;
    public GameObject lblPais;
    public GameObject lblGlobal;
    /// <summary>
    /// Parents for instantiated score rows; setPuntuaciones picks the global one for idPais "-1"
    /// and the country one otherwise.
    /// </summary>
    public GameObject contenedorPuntuacionesPais;
    public GameObject contenedorPuntuacionesGlobal;

    /// <summary>
    /// All four sliders share one maxValue, the total of the counts, so each bar shows its share of
    /// the total.
    /// </summary>
    public Slider sliderSumas;
    public Slider sliderRestas;
    public Slider sliderMultiplicaciones;
    public Slider sliderDivisiones;

    /// <summary>
    /// Row prefab; setPuntuaciones expects it to carry a PanelPuntuacion component and an Image.
    /// </summary>
    public GameObject prefabPanelPuntuacion;

    /// <summary>
    /// Number of lines appended so far, which sets the height of the wrong-answers area; it starts
    /// at 0 and is only ever incremented.
    /// </summary>
    private int cantidadRespuestasIncorrectas;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    private AdministradorDatos administradorDatos;

	// Use this for initialization
	void Start () 
    {
        // Found by name; if no object named AdministradorBusquedas exists, GameObject.Find returns
        // null and this line throws.
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();

        // Race mode shows position and time and hides the score, and time attack does the reverse;
        // any other mode leaves these labels as they are in the scene.
        if(DatosPartida.instancia.modoJuego == EModoJuego.carrera)
        {
            lblPuntuacion.SetActive(false);
            lblPuntuacionValor.SetActive(false);

            lblPuesto.SetActive(true);
            lblTiempo.SetActive(true);
            panelImgPuesto.SetActive(true);            
        }
        else if(DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
        {
            lblPuntuacion.SetActive(true);
            lblPuntuacionValor.SetActive(true);

            lblPuesto.SetActive(false);
            lblTiempo.SetActive(false);
            panelImgPuesto.SetActive(false);            
        }

        // Font size is set here so that agregarRespuestaIncorrecta, when called after Start,
        // computes line heights from the adjusted size.
        ajustarLblSolucionesEquivocaciones();


        // Initial state is the same as btnResultados_Click and btnPuntuacionesPais_Click, but
        // without the click sound.
        panelResultados.gameObject.SetActive(true);
        panelRespuestasIncorrectas.gameObject.SetActive(false);
        panelPuntuaciones.gameObject.SetActive(false);
        btnResultados.GetComponent<Image>().color = colorPanelActivo;
        btnSoluciones.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuaciones.GetComponent<Image>().color = colorPanelInactivo;

        panelPuntuacionesPais.gameObject.SetActive(true);
        panelPuntuacionesGlobal.gameObject.SetActive(false);
        panelPuntuacionesAmigos.gameObject.SetActive(false);
        btnPuntuacionesPais.GetComponent<Image>().color = colorPanelActivo;
        btnPuntuacionesGlobal.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuacionesAmigos.GetComponent<Image>().color = colorPanelInactivo;

        // With more than one player, or in a tutorial, the scores button and panel are hidden; the
        // two checks have the same effect.
        if(DatosPartida.instancia.cantidadJugadores > 1)
        {
            btnPuntuaciones.SetActive(false);
            panelPuntuaciones.SetActive(false);
        }

        if (DatosPartida.instancia.tipoPartida == ETipoPartida.tutorial)
        {
            btnPuntuaciones.SetActive(false);
            panelPuntuaciones.SetActive(false);
        }

        // Fixed captions come from the active language strings in AdministradorStrings.
        lblPuntuacion.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.score;
        lblNivelSumas.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.level;
        lblNivelRestas.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.level;
        lblNivelMultiplicaciones.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.level;
        lblNivelDivisiones.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.level;

        // When a country name is stored, the "###" in the template is replaced by it, so a name
        // such as Peru appears in the heading; an empty name uses the generic heading instead.
        if (administradorDatos.getDatos().nombrePais != string.Empty)
        {
            string etiqueta = AdministradorStrings.instancia.estructLenguaje.bestScoresByCountry2;

            etiqueta = etiqueta.Replace("###", administradorDatos.getDatos().nombrePais);
            lblMejoresPuntuacionesPorPais.GetComponent<Text>().text = etiqueta;
        }
        else
        {
            lblMejoresPuntuacionesPorPais.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.bestScoresByCountry;
        }

        lblMejoresPuntuacionesGlobal.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.bestScoresGlobal;
        lblRespuestaCorrecta.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.correctAnswer;
        lblTuRespuesta.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.yourAnswer;
        lblPais.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.local;
        lblGlobal.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.global;
    }
	
	// Update is called once per frame
	void Update () 
    {
		
	}

    /// <summary>
    /// Shows the results tab. The three top-tab handlers differ only in which panel is active and
    /// which button gets colorPanelActivo.
    /// </summary>
    public void btnResultados_Click()
    {
        administradorSonidos.playSonidoGUIBtn2();

        panelResultados.gameObject.SetActive(true);
        panelRespuestasIncorrectas.gameObject.SetActive(false);
        panelPuntuaciones.gameObject.SetActive(false);

        btnResultados.GetComponent<Image>().color = colorPanelActivo;
        btnSoluciones.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuaciones.GetComponent<Image>().color = colorPanelInactivo;
    }

    /// <summary>
    /// Shows the wrong-answers panel and tints btnSoluciones as active.
    /// </summary>
    public void btnRespuestasIncorrectas_Click()
    {
        administradorSonidos.playSonidoGUIBtn2();

        panelResultados.gameObject.SetActive(false);
        panelRespuestasIncorrectas.gameObject.SetActive(true);
        panelPuntuaciones.gameObject.SetActive(false);

        btnResultados.GetComponent<Image>().color = colorPanelInactivo;
        btnSoluciones.GetComponent<Image>().color = colorPanelActivo;
        btnPuntuaciones.GetComponent<Image>().color = colorPanelInactivo;
    }

    /// <summary>
    /// Shows the scores panel and tints btnPuntuaciones as active.
    /// </summary>
    public void btnPuntuaciones_Click()
    {
        administradorSonidos.playSonidoGUIBtn2();

        panelResultados.gameObject.SetActive(false);
        panelRespuestasIncorrectas.gameObject.SetActive(false);
        panelPuntuaciones.gameObject.SetActive(true);

        btnResultados.GetComponent<Image>().color = colorPanelInactivo;
        btnSoluciones.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuaciones.GetComponent<Image>().color = colorPanelActivo;
    }

    /// <summary>
    /// Subtab handlers follow the same pattern as the top-tab ones, for the country, global and
    /// friends score panels.
    /// </summary>
    public void btnPuntuacionesPais_Click()
    {
        administradorSonidos.playSonidoGUIBtn2();

        panelPuntuacionesPais.gameObject.SetActive(true);
        panelPuntuacionesGlobal.gameObject.SetActive(false);
        panelPuntuacionesAmigos.gameObject.SetActive(false);
        btnPuntuacionesPais.GetComponent<Image>().color = colorPanelActivo;
        btnPuntuacionesGlobal.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuacionesAmigos.GetComponent<Image>().color = colorPanelInactivo;
    }

    /// <summary>
    /// Shows the global scores subtab.
    /// </summary>
    public void btnPuntuacionesGlobal_Click()
    {
        administradorSonidos.playSonidoGUIBtn2();

        panelPuntuacionesPais.gameObject.SetActive(false);
        panelPuntuacionesGlobal.gameObject.SetActive(true);
        panelPuntuacionesAmigos.gameObject.SetActive(false);
        btnPuntuacionesPais.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuacionesGlobal.GetComponent<Image>().color = colorPanelActivo;
        btnPuntuacionesAmigos.GetComponent<Image>().color = colorPanelInactivo;
    }

    /// <summary>
    /// Shows the friends scores subtab.
    /// </summary>
    public void btnPuntuacionesAmigos_Click()
    {
        administradorSonidos.playSonidoGUIBtn2();

        panelPuntuacionesPais.gameObject.SetActive(false);
        panelPuntuacionesGlobal.gameObject.SetActive(false);
        panelPuntuacionesAmigos.gameObject.SetActive(true);
        btnPuntuacionesPais.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuacionesGlobal.GetComponent<Image>().color = colorPanelInactivo;
        btnPuntuacionesAmigos.GetComponent<Image>().color = colorPanelActivo;
    }

	/// <summary>
	/// Setters replace the label text; they do not append to it.
	/// </summary>
	public void setRespuestasCorrectas(string respuestasCorrectas)
	{
		Text etRespuestasCorrectas = lblRespuestasCorrectas.GetComponent <Text>();
		etRespuestasCorrectas.text = respuestasCorrectas;
	}

    public void setRespuestasIncorrectas(string respuestasIncorrectas)
    {
        Text etRespuestasIncorrectas = lblRespuestasIncorrectas.GetComponent<Text>();
        etRespuestasIncorrectas.text = respuestasIncorrectas;
    }

    /// <summary>
    /// Needs at least four counts, because indices 0 to 3 are read directly; a shorter list throws
    /// ArgumentOutOfRangeException. For example, counts 3,1,0,2 give a maxValue of 6 and bars at
    /// 3/6, 1/6, 0 and 2/6.
    /// </summary>
    public void setDetalleRespuestasCorrectas(List<int> listaDetalleRespuestasCorrectas)
    {
        Text etIncrementoSumas = lblIncrementoSumas.GetComponent <Text>();
        Text etIncrementoRestas = lblIncrementoRestas.GetComponent <Text>();
        Text etIncrementoMultiplicaciones = lblIncrementoMultiplicaciones.GetComponent <Text>();
        Text etIncrementoDivisiones = lblIncrementoDivisiones.GetComponent <Text>();

        etIncrementoSumas.text = "+" + listaDetalleRespuestasCorrectas[0].ToString();
        etIncrementoRestas.text = "+" + listaDetalleRespuestasCorrectas[1].ToString();
        etIncrementoMultiplicaciones.text = "+" + listaDetalleRespuestasCorrectas[2].ToString();
        etIncrementoDivisiones.text = "+" + listaDetalleRespuestasCorrectas[3].ToString();

        int sumatoriaTotal = 0;

        // Every entry is added, including any beyond the fourth, so extra entries raise maxValue
        // and make the four bars shorter.
        for(int i=0; i < listaDetalleRespuestasCorrectas.Count; i++)
        {
            sumatoriaTotal += listaDetalleRespuestasCorrectas[i];
        }

        sliderSumas.maxValue = sumatoriaTotal;
        sliderRestas.maxValue = sumatoriaTotal;
        sliderMultiplicaciones.maxValue = sumatoriaTotal;
        sliderDivisiones.maxValue = sumatoriaTotal;

        // Values are assigned after maxValue because a Unity Slider clamps value to its current
        // range; in the other order the values could be cut off.
        sliderSumas.value = listaDetalleRespuestasCorrectas[0];
        sliderRestas.value = listaDetalleRespuestasCorrectas[1];
        sliderMultiplicaciones.value = listaDetalleRespuestasCorrectas[2];
        sliderDivisiones.value = listaDetalleRespuestasCorrectas[3];
    }

    /// <summary>
    /// Appends one wrong answer. The correct solution and the player's answer each get a new line
    /// in their own label, so the two columns stay aligned line by line.
    /// </summary>
    public void agregarRespuestaIncorrecta(string solucionEquivocacion, string respuestaJugador)
    {        
        Text etSolucionesAEquivocacioens = lblSolucionesAEquivocaciones.GetComponent<Text>();
        Text etRespuestasJugador = lblRespuestasJugador.GetComponent<Text>();
        
        etSolucionesAEquivocacioens.text = etSolucionesAEquivocacioens.text + solucionEquivocacion + System.Environment.NewLine;
        etRespuestasJugador.text = etRespuestasJugador.text + respuestaJugador + System.Environment.NewLine;

        cantidadRespuestasIncorrectas++;

        // Each entry adds fontSize plus a third of it, and the third uses integer division: at
        // fontSize 20 each entry adds 26, so three entries give 78. Only the height of the parent
        // is changed; its width is kept.
        float altoSolucionesEquivocaciones = cantidadRespuestasIncorrectas * (etSolucionesAEquivocacioens.fontSize + (etSolucionesAEquivocacioens.fontSize / 3));
        RectTransform rtSolucionesEquivocaciones = lblSolucionesAEquivocaciones.transform.parent.GetComponent<RectTransform>();
        rtSolucionesEquivocaciones.sizeDelta = new Vector2(rtSolucionesEquivocaciones.sizeDelta.x, altoSolucionesEquivocaciones);
    }

    /// <summary>
    /// Fills one score list. The container height is set to 70 per row, so 10 rows give 700, with a
    /// width delta of 0. Rows are added to whatever the container already holds.
    /// </summary>
    public void setPuntuaciones(List<EstructPuntuacion> listaPuntuaciones, string idPais)
    {
        GameObject contenedorPuntuaciones = null;

        if (idPais == "-1")
        {
            contenedorPuntuaciones = contenedorPuntuacionesGlobal;
        }
        else
        {
            contenedorPuntuaciones = contenedorPuntuacionesPais;
        }

        RectTransform rtContenedorPuntuaciones = contenedorPuntuaciones.GetComponent<RectTransform>();
        rtContenedorPuntuaciones.sizeDelta = new Vector2(0, 70 * listaPuntuaciones.Count);

        for (int i = 0; i < listaPuntuaciones.Count; i++)
        {
            // Each row is created at this panel's position, then parented to the container, and
            // named with a three-digit index, so i = 7 gives panelPuntuacion-007.
            GameObject panelPuntuacion = GameObject.Instantiate(prefabPanelPuntuacion, this.transform.position, this.transform.rotation);
            panelPuntuacion.name = "panelPuntuacion-" + i.ToString("000");
            panelPuntuacion.transform.SetParent(contenedorPuntuaciones.transform);

            PanelPuntuacion script = panelPuntuacion.GetComponent<PanelPuntuacion>();
            // The shown position is the 1-based list index, so the order of the list is taken as
            // the ranking.
            script.lblPosicion.text = (i + 1).ToString();
            script.lblNomnbre.text = listaPuntuaciones[i].nombre;
            script.lblPuntuacion.text = listaPuntuaciones[i].puntuacion;
            script.asignarDificultad(listaPuntuaciones[i].dificultad);
            script.asignarBandera(listaPuntuaciones[i].idPais);
            script.asignarImgPersonaje(listaPuntuaciones[i].colorPreferido);

            // An indicador of "1" marks the row to highlight; other rows keep the prefab's color.
            if (listaPuntuaciones[i].indicador == "1")
            {
                panelPuntuacion.gameObject.GetComponent<Image>().color = colorPanelPuntuacionJugador;
            }
        }
    }

    /// <summary>
    /// Writes the race place text shown in race mode.
    /// </summary>
    public void setPuesto(string puesto)
    {
        Text etNumeroPuesto = lblPuesto.GetComponent <Text>();
        etNumeroPuesto.text = puesto;
    }

    public void setPuntuacion(string puntuacion)
    {
        Text etPuntuacion = lblPuntuacionValor.GetComponent <Text>();
        etPuntuacion.text = puntuacion;
    }

    public void setTiempo(string tiempo)
    {
        Text etTiempo = lblTiempo.GetComponent<Text>();
        etTiempo.text = tiempo;
    }

    /// <summary>
    /// Writes lblMejorPuntuacionTiempo; the text is shown as given.
    /// </summary>
    public void setMejorPuntuacion(string mejorPuntuacion)
    {
        Text etMejorPuntuaciontiempo = lblMejorPuntuacionTiempo.GetComponent <Text>();
        etMejorPuntuaciontiempo.text = mejorPuntuacion;
    }

    /// <summary>
    /// Gives both wrong-answer labels the same font size: 20 whenever there is more than one
    /// player, otherwise set by screen class from 50 (XL) down to 20 (S). Any other class leaves
    /// the sizes unchanged.
    /// </summary>
    public void ajustarLblSolucionesEquivocaciones()
    {
        Text etSolucionesEquivocaciones = lblSolucionesAEquivocaciones.GetComponent<Text>();
        Text etRespuestasJugador = lblRespuestasJugador.GetComponent<Text>();

        if (DatosPartida.instancia.cantidadJugadores > 1)
        {
            etSolucionesEquivocaciones.fontSize = 20;
            etRespuestasJugador.fontSize = 20;
        }
        else
        {
            switch (GUIAdaptadorResolucion.getTipoPantalla())
            {       
                case TipoPantalla.XL:
                    etSolucionesEquivocaciones.fontSize = 50;
                    etRespuestasJugador.fontSize = 50;
                    break;
                case TipoPantalla.L:
                    etSolucionesEquivocaciones.fontSize = 40;
                    etRespuestasJugador.fontSize = 40;
                    break;
                case TipoPantalla.M:
                    etSolucionesEquivocaciones.fontSize = 30;
                    etRespuestasJugador.fontSize = 30;
                    break;
                case TipoPantalla.S:
                    etSolucionesEquivocaciones.fontSize = 20;
                    etRespuestasJugador.fontSize = 20;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Same sizing rule as ajustarLblSolucionesEquivocaciones, applied to one label passed in.
    /// </summary>
    public void ajustarLblListaPuntuaciones(Text etiqueta)
    {
        if (DatosPartida.instancia.cantidadJugadores > 1)
        {
            etiqueta.fontSize = 20;
        }
        else
        {
            switch (GUIAdaptadorResolucion.getTipoPantalla())
            {
                case TipoPantalla.XL:
                    etiqueta.fontSize = 50;
                    break;
                case TipoPantalla.L:
                    etiqueta.fontSize = 40;
                    break;
                case TipoPantalla.M:
                    etiqueta.fontSize = 30;
                    break;
                case TipoPantalla.S:
                    etiqueta.fontSize = 20;
                    break;
                default:
                    break;
            }
        }
    }
}
