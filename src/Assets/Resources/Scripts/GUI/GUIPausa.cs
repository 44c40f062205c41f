/*
 * Drives the in-game pause menu: a pause button with a limited number of uses, resume, retry, quit
 * and a one-hand/two-hand control toggle. Start resolves the shared managers through the
 * AdministradorBusquedas object and fills the labels with localized text. The handlers play a
 * click sound and then either change the game state through Juego or switch the control mode
 * through AdministradorUI. Retry and quit both add the round's correct-answer totals to the
 * persisted data before passing a scene name to the abrirEscena coroutine, which blocks
 * overlapping loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class GUIPausa : MonoBehaviour {
	// CONTROLES INTERFAZ CONFIGURACION	
	public Text lblPausasRestantes;
	public Text lblContinuar;
	public Text lblReintentar;
	public Text lblSalir;
	public Text lblControles;
	public Text lblControl1Mano;
	public Text lblControl2Manos;

	public GameObject btnControl1Mano;
	public GameObject btnControl2Manos;

	public Color colorBtnSeleccionado;
	public Color colorBtnNormal;
    /// <summary>
    /// Tint applied to the pause button once no pauses remain; the button stays clickable, but
    /// btnPausa_Click then does nothing more than reapply this tint.
    /// </summary>
    public Color colorBtnDeshabilitado;
    public PanelLoading panelLoading;

	public GameObject btnPausa;

	// NIVEL
	private int contadorPausa = 3;

    //CAMBIO DE ESCENA
    private bool cargandoNivel;

    // SCRIPTS AUXILIARES
    private Juego juego;
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
	private AdministradorUI administradorUI;
    private AdministradorDatos administradorDatos;
	
	private void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
		administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();
        administradorDatos = administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
        juego = administradorBusquedas.getJuego().GetComponent<Juego>();

		lblPausasRestantes.text = AdministradorStrings.instancia.estructLenguaje.pausesLeft;
		lblContinuar.text = AdministradorStrings.instancia.estructLenguaje.continueGame;
		lblReintentar.text = AdministradorStrings.instancia.estructLenguaje.retry;
		lblSalir.text  = AdministradorStrings.instancia.estructLenguaje.quit;
		lblControles.text = AdministradorStrings.instancia.estructLenguaje.controls;
		lblControl1Mano.text = AdministradorStrings.instancia.estructLenguaje.control1Hand;
		lblControl2Manos.text = AdministradorStrings.instancia.estructLenguaje.control2Hands;

		// Control type 0 highlights the one-hand button and 1 the two-hand button, matching the
		// two toggle handlers; any other value leaves both buttons at their editor colours.
		if (administradorUI.getTipoControl() == 0) {
			btnControl1Mano.GetComponent<Image> ().color = colorBtnSeleccionado;
			btnControl2Manos.GetComponent<Image> ().color = colorBtnNormal;
		} else if (administradorUI.getTipoControl() == 1) {
			btnControl1Mano.GetComponent<Image> ().color = colorBtnNormal;
			btnControl2Manos.GetComponent<Image> ().color = colorBtnSeleccionado;
		}
	}

	private void Update () {
    }

	public void btnPausa_Click(){
        // Each successful pause spends one of the three allowed pauses and puts the new count
        // before the label text, e.g. from 3 the first press shows "( 2 )  " followed by the
        // localized pauses-left text.
        if (contadorPausa > 0)
        {
            contadorPausa--;
            lblPausasRestantes.text = "( " + contadorPausa + " )  " + AdministradorStrings.instancia.estructLenguaje.pausesLeft;
            administradorSonidos.playSonidoGUIBtn2();
            juego.setEstado(EstadoJuego.EnPausa);
        }
        // This check is separate from the one above, so the third pause, which drops the counter
        // from 1 to 0, greys the button in the same click.
        if (contadorPausa <= 0)
        {
            btnPausa.GetComponent<Image>().color = colorBtnDeshabilitado;
        }
    }

	public void btnContinuar(){
        administradorSonidos.playSonidoGUIBtn2();
        juego.setEstado(EstadoJuego.Activo);
	}

	public void btnReiniciar(){
        guardarTotalesEnAlmacenamientoLocal();
        // Time.timeScale is global and survives scene loads, so it is reset to 1 before the
        // current scene is reloaded.
        Time.timeScale = 1;
		administradorSonidos.playSonidoGUIBtn();
        StartCoroutine("abrirEscena", Application.loadedLevelName);
	}

	public void btnSalir(){
        
        Time.timeScale = 1;
        administradorSonidos.playSonidoGUIBtn();
        guardarTotalesEnAlmacenamientoLocal();

        // Progressive games return to level selection; every other game type goes back to the
        // title screen.
        if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
            StartCoroutine("abrirEscena", Escenas.seleccionNivel);
        else
            StartCoroutine("abrirEscena", Escenas.titulo);
	}

    /// <summary>
    /// Adds this round's correct answers, read from the PreguntaNumerica under the first player
    /// group, to the stored running totals, and saves the current control type; index 0 feeds sums,
    /// 1 subtractions, 2 multiplications and 3 divisions.
    /// </summary>
    private void guardarTotalesEnAlmacenamientoLocal()
    {
        EstructDatosApp datos;
        GameObject grupoJugador;
        PreguntaNumerica preguntaNumerica;

        grupoJugador = administradorBusquedas.getGrupoJugadorH1();
        preguntaNumerica = grupoJugador.GetComponentInChildren<PreguntaNumerica>();
        datos = administradorDatos.getDatos();
        
        datos.totalSumas += preguntaNumerica.getListaDetalleRespuestasCorrectas()[0];
        datos.totalRestas += preguntaNumerica.getListaDetalleRespuestasCorrectas()[1];
        datos.totalMultiplicaciones += preguntaNumerica.getListaDetalleRespuestasCorrectas()[2];
        datos.totalDivisiones += preguntaNumerica.getListaDetalleRespuestasCorrectas()[3];
        datos.tipoControl = administradorUI.getTipoControl();
        administradorDatos.setDatos(datos);
    }

	public void btnControl1Mano_Click(){
        administradorSonidos.playSonidoGUIBtn2();
        administradorUI.cambiarAControl1Mano();
        btnControl1Mano.GetComponent<Image>().color = colorBtnSeleccionado;
        btnControl2Manos.GetComponent<Image>().color = colorBtnNormal;
    }

	public void btnControl2Manos_Click(){
        administradorSonidos.playSonidoGUIBtn2();
        administradorUI.cambiarAControl2Manos();
		btnControl1Mano.GetComponent<Image> ().color = colorBtnNormal;
		btnControl2Manos.GetComponent<Image> ().color = colorBtnSeleccionado;
	}

    IEnumerator abrirEscena (string nombreEscena)
    {
        // cargandoNivel lets only the first retry or quit request through, and it is set before
        // the first yield, so later calls in the same frame are rejected.
        if (!cargandoNivel)
        {
            AdministradorAnuncios.instancia.evaluarMostrarAnuncio();
            cargandoNivel = true;
            if (panelLoading != null)
            {
                panelLoading.mostrar();
            }
            administradorSonidos.playSonidoGUIBtn();
            // Yielding moves the synchronous LoadScene past the current frame, which gives the
            // loading panel a chance to be drawn first.
            yield return new WaitForSeconds(0);
            // The name "quit" is treated as a request to close the application rather than as a
            // scene name.
            if (!nombreEscena.Equals("quit"))
            {
               SceneManager.LoadScene(nombreEscena);
            }
            else
            {
                Application.Quit();
                Debug.Log("Have Quit");
            }
        }
    }
}
