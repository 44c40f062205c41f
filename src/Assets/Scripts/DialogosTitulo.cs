/*
 * Picks a random progress or tip message for the title screen and shows it in the shared dialog
 * panel. The search manager, data manager, dialog and saved app data are resolved lazily by
 * inicializar, and both public methods call it first, so they also work if called before Start.
 * obtenerMensajeDialogo draws a key from one of two inspector lists, chosen by how many operations
 * the player has solved. It maps the key to localized text from AdministradorStrings and may
 * attach a button action. mostrarDialogo shows the result for five seconds in a random color.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DialogosTitulo : MonoBehaviour {
    /// <summary>
    /// Entries are keys matched by the switch in obtenerMensajeDialogo; a key with no case falls
    /// back to the welcome message.
    /// </summary>
    public List<string> listaMensajesProgresoBajo;
    public List<string> listaMensajesProgresoAlto;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorDatos administradorDatos;
    private Dialogo dialogo;
    /// <summary>
    /// Fetched once by inicializar and never reassigned here.
    /// </summary>
    private EstructDatosApp estructDatosApp;

    private bool inicializado = false;

    // Use this for initialization
    void Start () 
    {
        this.inicializar();
    }

	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Inicializar referencias varias
    /// </summary>
    private void inicializar()
    {
        // Only the first call does the scene lookups; later calls return at once.
        if (this.inicializado == false)
        {
            this.administradorBusquedas = (GameObject.Find("AdministradorBusquedas")).GetComponent<AdministradorBusquedas>();
            this.administradorDatos = (this.administradorBusquedas.getAdministradorDatos()).GetComponent<AdministradorDatos>();
            this.dialogo = (this.administradorBusquedas.getPanelDialogo()).GetComponent<Dialogo>();
            this.estructDatosApp = this.administradorDatos.getDatos();

            this.inicializado = true;
        }
    }

    /// <summary>
    /// Muestra un mensaje de dialogo al azar
    /// </summary>
    public void mostrarDialogo()
    {
        this.inicializar();

        // Integer Random.Range excludes its upper bound, so with four color names the index runs
        // from 0 to 3; the cast yields a named color only when the enum values run from 0 without
        // gaps.
        int valorRandom = UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(EColorDialogo)).Length);

        EstructDatosDialogo dialogoMensaje = this.obtenerMensajeDialogo();

        this.dialogo.mostrarPorTiempo(dialogoMensaje.mensaje, ETipoDialogo.DialogoSuperior, 5f, (EColorDialogo)valorRandom, dialogoMensaje.tipoAccion, false);
    }

    public EstructDatosDialogo obtenerMensajeDialogo()
    {
        this.inicializar();
        EstructDatosDialogo estruct = new EstructDatosDialogo();

        estruct.tipoAccion = ETipoAccionBtnDialogo.Ninguno;

        string mensaje = string.Empty;
        // The progress measure is the sum of the four solved totals; for example, 100 sums, 80
        // subtractions, 50 multiplications and 30 divisions give 260, which is above 250 and
        // selects the high-progress list.
        int totalPuntosOperaciones = this.estructDatosApp.totalSumas + this.estructDatosApp.totalRestas+ this.estructDatosApp.totalMultiplicaciones + this.estructDatosApp.totalDivisiones;

        List<string> listado = new List<string>();
        if (totalPuntosOperaciones <= 250)
        {
            listado = this.listaMensajesProgresoBajo;
        }
        else
        {
            listado = this.listaMensajesProgresoAlto;
        }
        // Keys are redrawn until one is usable: the four count messages set volverCalcular when
        // their count is zero, so a player who has solved no divisions is not shown a
        // zero-divisions message.
        bool volverCalcular = false;
        do
        {
            volverCalcular = false;
            // The index stays within the list because the upper bound is excluded; an empty list
            // still gives 0, and the lookup then throws.
            int indice = UnityEngine.Random.Range(0, listado.Count);
            string comodin = listado[indice];
            switch (comodin)
            {
                case "welcome":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.welcome;
                    // ### in the localized text is the placeholder that the player's name
                    // replaces.
                    mensaje = mensaje.Replace("###", this.estructDatosApp.nombre);
                    break;           
                case "sumsSolved":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.sumsSolved;
                    mensaje = mensaje.Replace("###", this.estructDatosApp.totalSumas.ToString());
                    if (this.estructDatosApp.totalSumas == 0)
                    {
                        volverCalcular = true;
                    }
                    break;
                case "subtractionsSolved":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.subtractionsSolved;
                    mensaje = mensaje.Replace("###", this.estructDatosApp.totalRestas.ToString());

                    if (this.estructDatosApp.totalRestas == 0)
                    {
                        volverCalcular = true;
                    }
                    break;
                case "multiplicationsSolved":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.multiplicationsSolved;
                    mensaje = mensaje.Replace("###", this.estructDatosApp.totalMultiplicaciones.ToString());

                    if (this.estructDatosApp.totalMultiplicaciones == 0)
                    {
                        volverCalcular = true;
                    }
                    break;
                case "divisionsSolved":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.divisionsSolved;
                    mensaje = mensaje.Replace("###", this.estructDatosApp.totalDivisiones.ToString());

                    if (this.estructDatosApp.totalDivisiones == 0)
                    {
                        volverCalcular = true;
                    }
                    break;
                case "internetConnection":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.internetConnection;
                    break;               
                case "increaseCompetitorsLevel":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.increaseCompetitorsLevel;
                    break;
                case "followFacebook":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.followFacebook;
                    // Only this key and reviewApp attach a button action; every other message
                    // keeps the Ninguno action set before the loop.
                    estruct.tipoAccion = ETipoAccionBtnDialogo.NavegarFacebook;
                    break;                
                case "reviewApp":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.reviewApp;
                    estruct.tipoAccion = ETipoAccionBtnDialogo.NavegarRevisionApp;
                    break;
                case "exerciseYourBrain":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.exerciseYourBrain;
                    break;
                case "beCurious":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.beCurious;
                    break;
                case "healthyDiet":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.healthyDiet;
                    break;
                case "hashtagNeuroRacer":
                    mensaje = AdministradorStrings.instancia.estructLenguaje.hashtagNeuroRacer;
                    break;
                default:
                    mensaje = AdministradorStrings.instancia.estructLenguaje.welcome;
                    mensaje = mensaje.Replace("###", this.estructDatosApp.nombre);
                    break;    
                }
        }while(volverCalcular);

        // mensaje holds the text from the last draw, the one that ended the loop.
        estruct.mensaje = mensaje;

        return estruct;
    }
}
