/*
 * Binds the game-setup screen to the DatosPartida singleton in both directions. Start copies the
 * current settings into the toggles and sliders, and picks an icon and tint from the inspector
 * lists by game mode and objective. It also locks the difficulty slider when configuration is not
 * allowed and writes the localized title and description. The onValueChanged handlers write each
 * control's new value straight back into DatosPartida. The gamepad and PC-player toggles, the
 * player slider and the difficulty and includes labels are null-checked; the other references must
 * be assigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GUIDatosPartida : MonoBehaviour {
    public Slider sliderJugadores;
    public Slider sliderDificultad;

    public Toggle toggleSuma;
    public Toggle toggleResta;
    public Toggle toggleMultiplicacion;
    public Toggle toggleDivision;

	public Toggle toggleUtilizarGamepad;
    public Toggle toggleUtilizarJugadoresPC;

    public GameObject panelDeshabilitar;

    public Text lblDificultad;
    public Text lblTitulo;
    public Text lblObjetivo;
    public Text lblDescripcion;
    public Text lblDesafioIncluye;
    public Image imgIcono;
    public List<Sprite> listaIconosTipoDesafio;
    public List<Color> listaColoresTipoDesafio;

    /// <summary>
    /// Copied from DatosPartida during Start and only read there.
    /// </summary>
    private bool permitirConfiguracion = true;
    
    #region Unity event functions

    // Use this for initialization
    void Start () 
    {
        // Setting isOn or value from code raises the control's change event, so a bound handler
        // may run now and write the same value back into DatosPartida.
        toggleSuma.isOn = DatosPartida.instancia.suma;
        toggleResta.isOn = DatosPartida.instancia.resta;
        toggleMultiplicacion.isOn = DatosPartida.instancia.multiplicacion;
        toggleDivision.isOn = DatosPartida.instancia.division;
		if (this.toggleUtilizarGamepad != null)
		{
			toggleUtilizarGamepad.isOn = DatosPartida.instancia.utilizarGamePad;
		}
        if (this.toggleUtilizarJugadoresPC != null)
        {
            this.toggleUtilizarJugadoresPC.isOn = DatosPartida.instancia.utilizarJugadoresPC;
        }
        if (this.sliderJugadores != null)
        {
            this.sliderJugadores.value = DatosPartida.instancia.cantidadJugadores;
        }
        // Slider clamps a value outside its min and max range, so the shown difficulty can differ
        // from the stored one.
        sliderDificultad.value = DatosPartida.instancia.dificultad;

        
        #region Selección de descripción según el modo de juego
        // Icon and color share indices: 0 is a plain race (posicion or ninguno), 1 is time attack,
        // 2 gold coins, 3 blue coins and 4 the black-and-white duel. Both lists need entries up to
        // index 4 for every case to work, and any other mode or objective leaves the icon as it
        // is.
        if (DatosPartida.instancia.modoJuego == EModoJuego.carrera)
        {
            // El modo de juego es una carrera NeuroRacer
            if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.posicion || DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.ninguno)
            {
                // El objetivo de este modo es carrear para ganar una carrera normal
                this.imgIcono.sprite = this.listaIconosTipoDesafio[0];
                this.imgIcono.color = this.listaColoresTipoDesafio[0];
            }
            else if(DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasDoradas)
            {
                // El objetivo de este modo es conseguir la mayor cantidad de monedas doradas posibles
                this.imgIcono.sprite = this.listaIconosTipoDesafio[2];
                this.imgIcono.color = this.listaColoresTipoDesafio[2];
            }
            else if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasAzules)
            {
                // El objetivo de este modo es conseguir la mayor cantidad de monedas azules posibles
                this.imgIcono.sprite = this.listaIconosTipoDesafio[3];
                this.imgIcono.color = this.listaColoresTipoDesafio[3];
            }
            else if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro)
            {
                // El objetivo de este modo es el duelo blanco contra negro
                this.imgIcono.sprite = this.listaIconosTipoDesafio[4];
                this.imgIcono.color = this.listaColoresTipoDesafio[4];


            }
        }
        else if (DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
        {
            // El modo de juego es Time Attack
            this.imgIcono.sprite = this.listaIconosTipoDesafio[1];
            this.imgIcono.color = this.listaColoresTipoDesafio[1];
        }
        #endregion Selección de descripción según el modo de juego

        // Only the difficulty slider is locked; the operation toggles and the player slider stay
        // editable.
        this.permitirConfiguracion = DatosPartida.instancia.permitirConfiguracion;
        // Opciones de configuración del modo de juego
        if (permitirConfiguracion == false)
        {
            this.sliderDificultad.enabled = false;
        }
        
        #region Valores de los labels en el idioma correcto
        if (lblDificultad != null)
        {
            lblDificultad.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.difficulty;
        }

        if (this.lblDesafioIncluye != null)
        {
            lblDesafioIncluye.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.challengeIncludes;
        }

        // lblObjetivo, lblTitulo, lblDescripcion and imgIcono are used without null checks.
        this.lblObjetivo.text = AdministradorStrings.instancia.estructLenguaje.objective;
     
        string texto = string.Empty;

        // Progressive and event games get a title and description for each mode and objective, and
        // infinite games get the time-attack event text. Any other game type, such as the tutorial
        // type set by ControlTutorial, keeps whatever text the title and description labels
        // already hold.
        if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo || DatosPartida.instancia.tipoPartida == ETipoPartida.evento)
        {
            if (DatosPartida.instancia.modoJuego == EModoJuego.carrera)
            {
                // El modo de juego es una carrera NeuroRacer
                if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.posicion || DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.ninguno)
                {
                    // El objetivo de este modo es carrear para ganar una carrera normal
                    this.lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.race;

                    texto = AdministradorStrings.instancia.estructLenguaje.raceDescription;
                    this.lblDescripcion.text = texto;
                }
                else if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasDoradas)
                {
                    // El objetivo de este modo es conseguir la mayor cantidad de monedas doradas posibles
                    this.lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.goldenCoinCollector;

                    texto = AdministradorStrings.instancia.estructLenguaje.goldenCoinCollectorDescription;
                    // ### is replaced by the target; for example, objetivo 25 puts 25 into the
                    // sentence.
                    texto = texto.Replace("###", DatosPartida.instancia.objetivo.ToString());

                    this.lblDescripcion.text = texto;
                }
                else if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.monedasAzules)
                {
                    // El objetivo de este modo es conseguir la mayor cantidad de monedas azules posibles
                    this.lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.blueCoinCollector;

                    texto = AdministradorStrings.instancia.estructLenguaje.blueCoinCollectorDescription;
                    texto = texto.Replace("###", DatosPartida.instancia.objetivo.ToString());

                    this.lblDescripcion.text = texto;
                }
                else if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro)
                {
                    // El objetivo de este modo es el duelo blanco contra negro
                    this.lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.doubleThreat;

                    texto = AdministradorStrings.instancia.estructLenguaje.doubleThreatDescription;

                    this.lblDescripcion.text = texto;
                }
            }
            else if (DatosPartida.instancia.modoJuego == EModoJuego.timeAttack)
            {
                // El modo de juego es Time Attack
                this.lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.timeAttack;
                // A positive target selects the description with the number filled in; zero or a
                // negative target uses timeAttackDescription2, which gets no substitution.
                if (DatosPartida.instancia.objetivo > 0)
                {
                    texto = AdministradorStrings.instancia.estructLenguaje.timeAttackDescription;
                    texto = texto.Replace("###", DatosPartida.instancia.objetivo.ToString());
                }
                else
                {
                    texto = AdministradorStrings.instancia.estructLenguaje.timeAttackDescription2;
                }

                this.lblDescripcion.text = texto;
            }
        }
        else if(DatosPartida.instancia.tipoPartida == ETipoPartida.infinito)
        {
            this.lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.timeAttack;
            this.lblDescripcion.text = AdministradorStrings.instancia.estructLenguaje.timeAttackEventDescription;
        }

        #endregion Valores de los labels en el idioma correcto

        // Runs after the description text is in place.
        this.ajustarLblDescripcion();
    }
    
    // Update is called once per frame
    void Update () 
    {
	
	}
    #endregion Unity event functions

    #region Event handlers of the game object
    /// <summary>
    /// Handlers write to the singleton immediately, and because it survives scene loads the choice
    /// carries into the next scene and into later visits to this screen.
    /// </summary>
    public void onValueChanged_Suma(bool valor)
    {
        DatosPartida.instancia.suma = valor;
    }
    
    public void onValueChanged_Resta(bool valor)
    {
        DatosPartida.instancia.resta = valor;
    }
    
    public void onValueChanged_Multiplicacion(bool valor)
    {
        DatosPartida.instancia.multiplicacion = valor;
    }
    
    public void onValueChanged_Division(bool valor)
    {
        DatosPartida.instancia.division = valor;
    }

    public void onValueChanged_SliderCantidadJugadores()
    {
        // Convert.ToInt32 rounds to the nearest integer and sends halves to the even number, so
        // 2.5 becomes 2 and 3.5 becomes 4, whereas a cast would truncate.
        DatosPartida.instancia.cantidadJugadores = Convert.ToInt32(this.sliderJugadores.value);
    }


    public void onValueChanged_SliderDificultad()
    {
        DatosPartida.instancia.dificultad = Convert.ToInt32(sliderDificultad.value);
    }

	public void onValueChanged_UtilizarGamepad(bool valor)
	{
		DatosPartida.instancia.utilizarGamePad = valor;
	}

    public void onValueChanged_UtilizarJugadoresPC(bool valor)
    {
        DatosPartida.instancia.utilizarJugadoresPC = valor;
    }

    #endregion Event handlers of the game object

    #region privados
    /// <summary>
    /// Ajusta el tamaño fuente de la descripción del modo de juego.
    /// </summary>
    public void ajustarLblDescripcion()
    {
        // Obtenemos el tipo general de la pantalla.
        TipoPantalla tipoPantalla = GUIAdaptadorResolucion.getTipoPantalla();

        // Sizes rise by 10 from 20 on S to 50 on XL; any other TipoPantalla value leaves the size
        // set in the scene.
        if (tipoPantalla == TipoPantalla.XL)
        {
            this.lblDescripcion.fontSize = 50;
        }
        else if (tipoPantalla == TipoPantalla.L)
        {
            this.lblDescripcion.fontSize = 40;
        }
        else if (tipoPantalla == TipoPantalla.M)
        {
            this.lblDescripcion.fontSize = 30;
        }
        else if (tipoPantalla == TipoPantalla.S)
        {
            this.lblDescripcion.fontSize = 20;
        }
    }
    #endregion privados
}
