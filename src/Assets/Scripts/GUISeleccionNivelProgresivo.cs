/*
 * Runs the level selection screen for progressive mode, where the player picks a path (one per
 * arithmetic operation, plus a mixed one), picks a challenge within it and sets the computer
 * difficulty before continuing to character selection. Start restores the last selection from
 * DatosPartida, builds button arrays indexed by the number in each button's name, and then draws
 * the screen from Progresion's per-path level lists and from the level configurations that
 * AdministradorNiveles returns for each level code. Selecting a path or a challenge rewrites the
 * shared fields indicePista and indiceDesafio and then redraws the affected parts. Pressing play
 * writes the selection back to DatosPartida, so reopening the scene shows it again.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class GUISeleccionNivelProgresivo : MonoBehaviour {

	public Color colorBtnSeleccionado;
	public Color colorBtnDeseleccionado;

	/// <summary>
	/// Indexed by path index; gives the idle tint of challenge buttons, so each path gets its own
	/// tint.
	/// </summary>
	public List<Color> listaColoresDeseleccionadoPorOperacion;
	/// <summary>
	/// Single idle tint shared by all path buttons, whichever path is selected.
	/// </summary>
	public Color colorBtnNueroHabilidadDeseleccionado;

	/// <summary>
	/// Any contents assigned in the Inspector are replaced in Start by the buttons found under
	/// contenedorPistas.
	/// </summary>
	public Button[] arrBtnsPista;
	public Button[] arrBtnsDesafio;

	public GameObject contenedorPistas;
	public GameObject contenedorDesafios;

	public Toggle toggleSuma;
	public Toggle toggleResta;
	public Toggle toggleMultiplicacion;
	public Toggle toggleDivision;

	public Slider sliderDificultad;
	public Slider sliderDificultadOperaciones;

	public Progresion progresion;

	public Sprite iconoBloqueado;
	/// <summary>
	/// Indexed by challenge type: 0 race, 1 time attack, 2 golden coins, 3 blue coins, 4 duel;
	/// listaColoresTipoDesafio uses the same indices, so both need at least five entries.
	/// </summary>
	public List<Sprite> listaIconosTipoDesafio;

	public List<Color> listaColoresTipoDesafio;
	public List<Color> listaColoresDificultad;
	public List<Color> listaColoresOperaciones;
	public List<Color> listaColoresPanelOperacion;
	public List<Color> listaColoresBrilloPanelOperacion;

	public Text lblCamino;
	public Text lblDesafio;
	public Text lblOperacion;
	public Text lblTitulo;
	public Text lblDescripcion;
	public Text lblDificultadPC;
	public Text lblDificultadPCValor;
	public Text lblDesafioIncluye;
	public Text lblDificultadOperaciones;

	public GameObject panelDificultad;
	public GameObject iconoDificultad1;
	public GameObject iconoDificultad2;
	public GameObject iconoDificultad3;
	public GameObject iconoDificultad4;
	public GameObject panelColorOperacion;
	public GameObject imgBrilloPanelOperacion;

	public Scrollbar scrollbarDesafio;
	public GameObject sliderHandleDesafio;

	public PanelLoading panelLoading;

	/// <summary>
	/// Set by the first abrirEscena call and never cleared, so later presses or back-key events in
	/// this scene load nothing.
	/// </summary>
	private bool cargandoNivel;
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;
	private AdministradorNiveles administradorNiveles;
	private Dialogo dialogo;



	public ConjuntoDatosPartida conjuntoPistasCarrera;

	private int indicePista;
	private int indiceDesafio;

	/// <summary>
	/// A path unlocks once this many levels of the previous path have a dificultadSuperada above
	/// zero.
	/// </summary>
	private int nivelesRequeridosParaDesbloquerCamino = 1;

	/// <summary>
	/// Kept between calls, so if a redraw finds no playable new challenge, the scrollbar goes back
	/// to the last computed position.
	/// </summary>
	private float valorScrollbarDesafio;

	// Use this for initialization
	void Start () {
		administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
		administradorNiveles = administradorBusquedas.getAdministradorNiveles().GetComponent<AdministradorNiveles>();
		dialogo = administradorBusquedas.getPanelDialogo().GetComponent<Dialogo>();


		// Restores the previous selection, so the first redraw below shows what was chosen before
		// play.
		indicePista = DatosPartida.instancia.indicePista;
		indiceDesafio = DatosPartida.instancia.indiceDesafio;

		sliderDificultad.value = DatosPartida.instancia.dificultadNivelProgresivo;
		// Called here so the difficulty label, icons and colour match the restored slider value,
		// not only after the user drags it.
		sliderDificultad_ValueChanged();

		// Each button's slot comes from the number after '-' in its name, not from its order in
		// the hierarchy; names must cover 0..childCount-1 exactly once, or an index throws or a
		// slot stays null.
		arrBtnsPista = new Button[contenedorPistas.transform.childCount]; 
		for (int i = 0; i < contenedorPistas.transform.childCount; i++){
			Button btn = contenedorPistas.transform.GetChild(i).GetComponent<Button>();
			int indice = getIndice(btn.name);
			arrBtnsPista[indice] = btn;
		}
		arrBtnsDesafio = new Button[contenedorDesafios.transform.childCount]; 
		for (int i = 0; i < contenedorDesafios.transform.childCount; i++){
			Button btnDesafio = contenedorDesafios.transform.GetChild(i).GetComponent<Button>();
			int indiceDesafio = getIndice(btnDesafio.name);
			arrBtnsDesafio[indiceDesafio] = btnDesafio;
		}
		seleccionarBotonNeuroHabilidad(arrBtnsPista, indicePista);
		seleccionarBoton(arrBtnsDesafio, indiceDesafio);

		// Path colours are indexed by indicePista, so these lists need one entry per path button.
		panelColorOperacion.GetComponent<Image>().color = listaColoresPanelOperacion[indicePista];
		imgBrilloPanelOperacion.GetComponent<Image>().color = listaColoresBrilloPanelOperacion[indicePista];

		// Initialised before the two redraw calls below, which look up level configurations by
		// code through it.
		administradorNiveles.inicializar();
		actualizarBotonesDesafio(indicePista);
		actualizarConfiguracionDesafio(indicePista, indiceDesafio);
		habilitarCaminos();

		lblCamino.text = AdministradorStrings.instancia.estructLenguaje.path;
		lblDesafio.text = AdministradorStrings.instancia.estructLenguaje.challenge;
		lblDificultadPC.text = AdministradorStrings.instancia.estructLenguaje.pcLevel;
		lblDesafioIncluye.text = AdministradorStrings.instancia.estructLenguaje.challengeIncludes;
		lblDificultadOperaciones.text = AdministradorStrings.instancia.estructLenguaje.difficultyOfOperations;

		ajustarLblDescripcion();
	}

	// Update is called once per frame
	void Update () {
		// On Android the Escape key code is the device back button, which returns to the title
		// scene.
		if (Application.platform == RuntimePlatform.Android){
			if (Input.GetKeyDown(KeyCode.Escape)){
				StartCoroutine("abrirEscena", Escenas.titulo);
			}
		}
	}


	/// <summary>
	/// Path 0 is always playable; path i is playable only when path i-1 has at least
	/// nivelesRequeridosParaDesbloquerCamino levels with dificultadSuperada above zero (a value of
	/// -1 means never played). For example, with the requirement of 1, the subtraction path opens
	/// as soon as any sum level has been passed.
	/// </summary>
	private void habilitarCaminos(){
		bool caminoBloqueado = false;
		for (int i = 0; i < arrBtnsPista.Length; i++){
			Button btn = arrBtnsPista[i].gameObject.GetComponent<Button>();
			BtnCamino btnCamino = arrBtnsPista[i].gameObject.GetComponent<BtnCamino>();
			if (i == 0){
				btn.interactable = true;
				btnCamino.habilitar();
			}else{
				int nivelesSuperados = 0;
				for (int j = 0; j < progresion.getListaProgresionPistas()[i-1].listaNiveles.Count; j++){
					if (progresion.getListaProgresionPistas()[i-1].listaNiveles[j].dificultadSuperada > 0){
						nivelesSuperados++;
					}
				}
				if (nivelesSuperados >= nivelesRequeridosParaDesbloquerCamino){
					btn.interactable = true;
					btnCamino.habilitar();
				}else{
					btn.interactable = false;
					btnCamino.bloquear();
				}


				if (!caminoBloqueado){
					Button btnPrev = arrBtnsPista[i - 1].gameObject.GetComponent<Button>();
					bool prevIsInteractable = btnPrev.interactable;
					if (prevIsInteractable && nivelesSuperados == 0){
						string cadenaUnlockPath = AdministradorStrings.instancia.estructLenguaje.unlockPath;
						cadenaUnlockPath = cadenaUnlockPath.Replace("###", nivelesRequeridosParaDesbloquerCamino.ToString());
						switch (i){
						case 1: cadenaUnlockPath = cadenaUnlockPath.Replace("$$$", AdministradorStrings.instancia.estructLenguaje.sum); caminoBloqueado = true; break;
						case 2: break;
						case 3: break;
						case 4: break;
						}
					}
				}
			}
			// A playable path with no passed level shows the "new" badge; a locked path never
			// shows it.
			if (btn.interactable){
				int nivelesSuperados = 0;
				for (int j = 0; j < progresion.getListaProgresionPistas()[i].listaNiveles.Count; j++){
					if (progresion.getListaProgresionPistas()[i].listaNiveles[j].dificultadSuperada > 0){
						nivelesSuperados++;
					}
				}
				if (nivelesSuperados == 0){
					btnCamino.mostrarNuevo(true);
				}else{
					btnCamino.mostrarNuevo(false);
				}
			}else{
				btnCamino.mostrarNuevo(false);
			}
		}
	}



	/// <summary>
	/// The selection is stored before the scene changes so that it survives the load and Start can
	/// restore it on return.
	/// </summary>
	public void btnJugar(){
		DatosPartida.instancia.indicePista =indicePista;
		DatosPartida.instancia.indiceDesafio = indiceDesafio;
		DatosPartida.instancia.dificultadNivelProgresivo = (int)sliderDificultad.value;

		administradorNiveles.actualizarDatosPartida(indicePista, indiceDesafio);

		StartCoroutine("abrirEscena", Escenas.seleccionPersonaje);
	}

	/// <summary>
	/// The path index is parsed from the clicked button's name, as in getIndice.
	/// </summary>
	public void btnSeleccionPista(){
		GameObject btnSeleccionado = EventSystem.current.currentSelectedGameObject;
		// indicePista must be updated before seleccionarBoton runs, because deseleccionarBotones
		// tints the challenge buttons with the colour of the current indicePista.
		indicePista = System.Convert.ToInt32(btnSeleccionado.name.Split('-')[1]);
		seleccionarBotonNeuroHabilidad(arrBtnsPista, indicePista);
		// The challenge resets to 0 because the new path may have fewer levels, and challenge 0 is
		// always made interactable.
		indiceDesafio = 0;
		seleccionarBoton(arrBtnsDesafio, 0);

		actualizarBotonesDesafio(indicePista);
		actualizarConfiguracionDesafio(indicePista, indiceDesafio);

		panelColorOperacion.GetComponent<Image>().color = listaColoresPanelOperacion[indicePista];
		imgBrilloPanelOperacion.GetComponent<Image>().color = listaColoresBrilloPanelOperacion[indicePista];
		sliderHandleDesafio.GetComponent<Image>().color = listaColoresBrilloPanelOperacion[indicePista];

		administradorSonidos.playSonidoGUIBtn2();
	}

	public void btnSeleccionDesafio(){
		GameObject btnSeleccionado = EventSystem.current.currentSelectedGameObject;
		indiceDesafio = System.Convert.ToInt32(btnSeleccionado.name.Split('-')[1]);
		seleccionarBoton(arrBtnsDesafio, indiceDesafio);

		actualizarConfiguracionDesafio(indicePista, indiceDesafio);
		administradorSonidos.playSonidoGUIBtn2();
	}


	public void btnRegresar_Click(){
		StartCoroutine("abrirEscena", Escenas.titulo);
	}

	/// <summary>
	/// The slider must stay within 1..4: the label and icon cases cover only those values, and
	/// value 0 would index the colour list at -1.
	/// </summary>
	public void sliderDificultad_ValueChanged(){
		switch((int)sliderDificultad.value){
		case 1: 
			lblDificultadPCValor.text = AdministradorStrings.instancia.estructLenguaje.easy;
			iconoDificultad1.SetActive(true); iconoDificultad2.SetActive(false); iconoDificultad3.SetActive(false); iconoDificultad4.SetActive(false);
			break;
		case 2: 
			lblDificultadPCValor.text = AdministradorStrings.instancia.estructLenguaje.medium;
			iconoDificultad1.SetActive(true); iconoDificultad2.SetActive(true); iconoDificultad3.SetActive(false); iconoDificultad4.SetActive(false);
			break;
		case 3: 
			lblDificultadPCValor.text = AdministradorStrings.instancia.estructLenguaje.hard;
			iconoDificultad1.SetActive(true); iconoDificultad2.SetActive(true); iconoDificultad3.SetActive(true); iconoDificultad4.SetActive(false);
			break;
		case 4: 
			lblDificultadPCValor.text = AdministradorStrings.instancia.estructLenguaje.champion;
			iconoDificultad1.SetActive(true); iconoDificultad2.SetActive(true); iconoDificultad3.SetActive(true); iconoDificultad4.SetActive(true);
			break;
		default:
			break;
		}
		administradorSonidos.playSonidoGUIBtn2();
		lblDificultadPCValor.color = listaColoresDificultad[(int)sliderDificultad.value-1];
	}




	/// <summary>
	/// The "quit" name exits the application instead of loading a scene.
	/// </summary>
	private IEnumerator abrirEscena(string nombreEscena){
		if (!cargandoNivel){
			cargandoNivel = true;
			if (panelLoading != null){
				panelLoading.mostrar();
			}
			administradorSonidos.playSonidoGUIBtn();
			// Yields back to the engine once, so the loading panel and click sound can start
			// before the synchronous scene load blocks.
			yield return new WaitForSeconds(0.0f);
			if (nombreEscena != "quit"){
				SceneManager.LoadScene(nombreEscena);
			}else{
				Application.Quit();
				Debug.Log("Have Quit");
			}
		}
	}


	/// <summary>
	/// Every button is reset to its idle tint first, so exactly one button in the array keeps the
	/// selected colour.
	/// </summary>
	private void seleccionarBoton(Button[] arrBotones, int indice){
		deseleccionarBotones(arrBotones);
		arrBotones[indice].GetComponent<Image>().color = colorBtnSeleccionado;
	}
	private void seleccionarBotonNeuroHabilidad(Button[] arrBotones, int indice){
		deseleccionarBotonesNeuroHabilidad(arrBotones);
		arrBotones[indice].GetComponent<Image>().color = colorBtnSeleccionado;
	}

	private void deseleccionarBotones(Button[] arrBotones){
		for (int i = 0; i < arrBotones.Length; i++){
			arrBotones[i].GetComponent<Image>().color = listaColoresDeseleccionadoPorOperacion[indicePista];
		}
	}
	private void deseleccionarBotonesNeuroHabilidad(Button[] arrBotones){
		for (int i = 0; i < arrBotones.Length; i++){
			arrBotones[i].GetComponent<Image>().color = colorBtnNueroHabilidadDeseleccionado;
		}
	}

	/// <summary>
	/// Redraws the challenge buttons for one path. The parameter hides the field of the same name.
	/// Buttons past the path's level count are hidden, so arrBtnsDesafio must hold at least as many
	/// buttons as the longest path has levels, or indexing at arrBtnsDesafio[i] throws.
	/// </summary>
	private void actualizarBotonesDesafio(int indicePista){
		//Activar todos los botones
		for (int i = 0; i < arrBtnsDesafio.Length; i++){
			GameObject container = arrBtnsDesafio[i].gameObject;
			container.SetActive(true);
		}
		//Activar y Actualizar los botones de los niveles
		for (int i = 0; i < progresion.getListaProgresionPistas()[indicePista].listaNiveles.Count; i++){
			Button btnDesafio = arrBtnsDesafio[i];
			// Playability comes from the level's habilitado flag, except that the first level is
			// forced playable.
			btnDesafio.interactable = progresion.getListaProgresionPistas()[indicePista].listaNiveles[i].habilitado;
			if (i == 0){
				btnDesafio.interactable = true;
			}
			BtnDesafio btnDesafioScript = btnDesafio.GetComponent<BtnDesafio>();
			btnDesafioScript.mostrarDificultadSuperada(progresion.getListaProgresionPistas()[indicePista].listaNiveles[i].dificultadSuperada);

			if (btnDesafio.interactable){
				if (progresion.getListaProgresionPistas()[indicePista].listaNiveles[i].dificultadSuperada == -1){
					btnDesafioScript.mostrarNuevo(true);

					// Scroll position is 1 minus the level's fraction of the list. With 10 levels
					// and the unplayed level at i = 3, the value is 1 - 3/10 = 0.7. When several
					// levels match, the last one wins.
					valorScrollbarDesafio = 1.0f - ((float)i / progresion.getListaProgresionPistas()[indicePista].listaNiveles.Count);
					scrollbarDesafio.value = valorScrollbarDesafio;
				}else{
					btnDesafioScript.mostrarNuevo(false);
				}
			}

			string codigoNivel = progresion.getListaProgresionPistas()[indicePista].listaNiveles[i].codigo;
			EstructNivelProgresivo configuracionNivel = administradorNiveles.obtenerNivelPorCodigo(codigoNivel);
			// White tint and outline are the defaults; a type matching none of the branches keeps
			// the button's previous icon with this tint.
			btnDesafioScript.setColorIcono(new Color(1, 1, 1));
			btnDesafioScript.setOutline(true);
			if (configuracionNivel.modoJuego == EModoJuego.carrera){
				if (configuracionNivel.tipoObjetivo == ETipoObjetivo.posicion || configuracionNivel.tipoObjetivo == ETipoObjetivo.ninguno){
					btnDesafioScript.setIcono(listaIconosTipoDesafio[0]);
					btnDesafioScript.setColorIcono(listaColoresTipoDesafio[0]);
				}else if (configuracionNivel.tipoObjetivo == ETipoObjetivo.monedasDoradas){
					btnDesafioScript.setIcono(listaIconosTipoDesafio[2]);
					btnDesafioScript.setColorIcono(listaColoresTipoDesafio[2]);
				}else if (configuracionNivel.tipoObjetivo == ETipoObjetivo.monedasAzules){
					btnDesafioScript.setIcono(listaIconosTipoDesafio[3]);
					btnDesafioScript.setColorIcono(listaColoresTipoDesafio[3]);
				}else if (configuracionNivel.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro){
					btnDesafioScript.setIcono(listaIconosTipoDesafio[4]);
					btnDesafioScript.setColorIcono(listaColoresTipoDesafio[4]);
				}
			}else if(configuracionNivel.modoJuego == EModoJuego.timeAttack){
				btnDesafioScript.setIcono(listaIconosTipoDesafio[1]);
				btnDesafioScript.setColorIcono(listaColoresTipoDesafio[1]);
			}


			// Lock styling is applied last, so it overrides the type icon, the completion marks
			// and the "new" badge set above.
			if (btnDesafio.interactable == false){
				btnDesafioScript.setIcono(iconoBloqueado);
				btnDesafioScript.setColorIcono(new Color(1, 1, 1, 0.3f));
				btnDesafioScript.setOutline(false);
				btnDesafioScript.mostrarDificultadSuperada(false);
				btnDesafioScript.mostrarNuevo(false);
			}
		}

		//Desactivar todos los niveles que todavia no se han creado
		for (int i = progresion.getListaProgresionPistas()[indicePista].listaNiveles.Count; i < arrBtnsDesafio.Length; i++){
			GameObject container = arrBtnsDesafio[i].gameObject;
			container.SetActive(false);
		}

		// The containers are resized before the scroll value is set again, because resizing can
		// move the content.
		ajustarContenedorBtnCaminos(contenedorPistas.transform.childCount);
		ajustarContenedorBtnDesafios(progresion.getListaProgresionPistas()[indicePista].listaNiveles.Count);

		// Set again after the resize, keeping the position computed above or the one from an
		// earlier call.
		scrollbarDesafio.value = valorScrollbarDesafio;
	}

	/// <summary>
	/// Shows the chosen level's operations, operation difficulty, title and description. These
	/// controls only reflect the configuration; nothing here reads them back.
	/// </summary>
	private void actualizarConfiguracionDesafio(int indicePista, int indiceDesafio){
		string codigoNivel = progresion.getListaProgresionPistas()[indicePista].listaNiveles[indiceDesafio].codigo;
		EstructNivelProgresivo configuracionNivel = administradorNiveles.obtenerNivelPorCodigo(codigoNivel);

		toggleSuma.isOn = configuracionNivel.suma;
		toggleResta.isOn = configuracionNivel.resta;
		toggleMultiplicacion.isOn = configuracionNivel.multiplicacion;
		toggleDivision.isOn = configuracionNivel.division;

		sliderDificultadOperaciones.value = configuracionNivel.dificultadOperaciones;

		// The label depends only on the path index: 0 sum, 1 subtraction, 2 multiplication, 3
		// division, 4 mix.
		switch(indicePista){
		case 0: lblOperacion.text = AdministradorStrings.instancia.estructLenguaje.sum; break;
		case 1: lblOperacion.text = AdministradorStrings.instancia.estructLenguaje.subtraction; break;
		case 2: lblOperacion.text = AdministradorStrings.instancia.estructLenguaje.multiplication; break;
		case 3: lblOperacion.text = AdministradorStrings.instancia.estructLenguaje.division; break;
		case 4: lblOperacion.text = AdministradorStrings.instancia.estructLenguaje.mix; break;
		}
		lblOperacion.color = listaColoresOperaciones[indicePista];



		// If no mode or objective branch matches, the title and description keep the previous
		// level's text.
		string msgLblDescripcion = string.Empty;
		if (configuracionNivel.modoJuego == EModoJuego.carrera){
			if (configuracionNivel.tipoObjetivo == ETipoObjetivo.posicion || configuracionNivel.tipoObjetivo == ETipoObjetivo.ninguno){
				lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.race;
				msgLblDescripcion = AdministradorStrings.instancia.estructLenguaje.raceDescription;
				lblDescripcion.text = msgLblDescripcion;
				panelDificultad.SetActive(true);
			}else if (configuracionNivel.tipoObjetivo == ETipoObjetivo.monedasDoradas){
				lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.goldenCoinCollector;
				msgLblDescripcion = AdministradorStrings.instancia.estructLenguaje.goldenCoinCollectorDescription;
				// "###" in the localized text is replaced by the level's target; an objective of
				// 15 yields a description containing 15.
				msgLblDescripcion = msgLblDescripcion.Replace("###", configuracionNivel.objetivo.ToString());
				lblDescripcion.text = msgLblDescripcion;
				panelDificultad.SetActive(true);
			}else if (configuracionNivel.tipoObjetivo == ETipoObjetivo.monedasAzules){
				lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.blueCoinCollector;
				msgLblDescripcion = AdministradorStrings.instancia.estructLenguaje.blueCoinCollectorDescription;
				msgLblDescripcion = msgLblDescripcion.Replace("###", configuracionNivel.objetivo.ToString());
				lblDescripcion.text = msgLblDescripcion;
				panelDificultad.SetActive(true);
			}else if (configuracionNivel.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro){
				lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.doubleThreat;
				msgLblDescripcion = AdministradorStrings.instancia.estructLenguaje.doubleThreatDescription;
				lblDescripcion.text = msgLblDescripcion;
				panelDificultad.SetActive(true);
			}
		}else if(configuracionNivel.modoJuego == EModoJuego.timeAttack){
			lblTitulo.text = AdministradorStrings.instancia.estructLenguaje.timeAttack;
			msgLblDescripcion = AdministradorStrings.instancia.estructLenguaje.timeAttackDescription;
			msgLblDescripcion = msgLblDescripcion.Replace("###", configuracionNivel.objetivo.ToString());
			lblDescripcion.text = msgLblDescripcion;
			// The computer difficulty panel is hidden only for time attack levels.
			panelDificultad.SetActive(false);
		}

	}

	/// <summary>
	/// Height is (row height + layout spacing) times the button count. For example, on an M screen
	/// with spacing 10 and 12 buttons, it is (140 + 10) * 12 = 1800. An unknown screen type leaves
	/// the size unchanged.
	/// </summary>
	public void ajustarContenedorBtnDesafios(int cantidadBotones){
		RectTransform contenedorRT = contenedorDesafios.GetComponent<RectTransform>();
		VerticalLayoutGroup layoutGroup = contenedorDesafios.GetComponent<VerticalLayoutGroup>();
		float separacionVertical = layoutGroup.spacing;

		switch(GUIAdaptadorResolucion.getTipoPantalla(1)){
		case TipoPantalla.XL: contenedorRT.sizeDelta = new Vector2(0, (230 + separacionVertical) * cantidadBotones); break;
		case TipoPantalla.L: contenedorRT.sizeDelta = new Vector2(0, (190 + separacionVertical) * cantidadBotones); break;
		case TipoPantalla.M: contenedorRT.sizeDelta = new Vector2(0, (140 + separacionVertical) * cantidadBotones); break;
		case TipoPantalla.S: contenedorRT.sizeDelta = new Vector2(0, (100 + separacionVertical) * cantidadBotones); break;
		default:break;
		}
	}

	/// <summary>
	/// Same sizing as ajustarContenedorBtnDesafios, but with smaller row heights for path buttons.
	/// </summary>
	public void ajustarContenedorBtnCaminos(int cantidadBotones){
		RectTransform contenedorRT = contenedorPistas.GetComponent<RectTransform>();
		VerticalLayoutGroup layoutGroup = contenedorPistas.GetComponent<VerticalLayoutGroup>();
		float separacionVertical = layoutGroup.spacing;

		switch(GUIAdaptadorResolucion.getTipoPantalla(1)){
		case TipoPantalla.XL: contenedorRT.sizeDelta = new Vector2(0, (160 + separacionVertical) * cantidadBotones); break;
		case TipoPantalla.L: contenedorRT.sizeDelta = new Vector2(0, (140 + separacionVertical) * cantidadBotones); break;
		case TipoPantalla.M: contenedorRT.sizeDelta = new Vector2(0, (100 + separacionVertical) * cantidadBotones); break;
		case TipoPantalla.S: contenedorRT.sizeDelta = new Vector2(0, (80 + separacionVertical) * cantidadBotones); break;
		default:break;
		}	
	}

	/// <summary>
	/// Font size grows with the screen class; an unknown class keeps the current size.
	/// </summary>
	public void ajustarLblDescripcion(){
		switch(GUIAdaptadorResolucion.getTipoPantalla()){
		case TipoPantalla.XL: lblDescripcion.fontSize = 48; break;
		case TipoPantalla.L: lblDescripcion.fontSize = 38; break;
		case TipoPantalla.M: lblDescripcion.fontSize = 25; break;
		case TipoPantalla.S: lblDescripcion.fontSize = 18; break;
		default:break;
		}
	}

	/// <summary>
	/// Parses the text after the first '-'. For example, "Desafio-07" yields 7. A name without '-'
	/// throws IndexOutOfRangeException, and a non-numeric suffix throws FormatException.
	/// </summary>
	public int getIndice(string nombre){
		string cadena = nombre.Split('-')[1];
		int indice = Convert.ToInt32(cadena);
		return indice;
	}
}
