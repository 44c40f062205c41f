// La interfaz de la escena juego, como la tendría su Canvas: los 4 paneles de jugador (pregunta con sus 4 botones de
// respuesta, indicadores, neurómetro, cuenta regresiva, resultado y acciones), los 4 paneles de resultados con sus
// listas de puntuaciones, el menú de pausa, el menú de victoria o derrota y el panel de diálogo. Los nombres son los
// que buscan AdministradorUI, GUIAcciones y los demás scripts.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    /// <summary>
    /// Holds the two tints used across the built menus: gris for inactive game-over panels and
    /// disabled pause buttons, and verde for the player's own score row and the selected pause
    /// button.
    /// </summary>
    public static class InterfazJuego
    {
        static readonly Color gris = new Color(0.5f, 0.5f, 0.5f), verde = new Color(0.2f, 0.8f, 0.2f);

        /// <summary>
        /// Builds the whole game-scene canvas and stores the pieces in the three objects passed in.
        /// Four player panels go into b.panelesJugador, four game-over panels into
        /// b.panelesGameOver, and one result label and one divisions panel per player go into the
        /// lists of configuracion. Objects that only show in certain game states are added to
        /// ui.listaUiEstado along the way. Both arrays of b need at least four slots. The player
        /// panels must exist before the first one is searched for its question and action panels.
        /// </summary>
        public static GameObject construir(AdministradorBusquedas b, AdministradorUI ui, ConfiguracionPartida configuracion)
        {
            GameObject canvas = Construir.ui("Canvas");
            ui.canvas = canvas;
            ui.listaUiEstado = new List<EstructUIEstado>();
            // Gold coins switch between white and yellow and blue coins between white and cyan;
            // which color applies is decided by whoever reads these fields.
            ui.colorNormalMonedasDoradas = Color.white; ui.colorMaxMonedasDoradas = Color.yellow;
            ui.colorNormalMonedasAzules = Color.white; ui.colorMaxMonedasAzules = Color.cyan;

            GameObject panelJugadores = Construir.ui("PanelJugadores", canvas);
            GameObject panelesGameOver = Construir.ui("PanelesGameOver", canvas);
            ui.panelResultados = Construir.ui("PanelResultados", canvas);
            // Both lists are replaced rather than appended to, so calling construir again leaves
            // exactly four entries in each.
            configuracion.listaResultados = new List<GameObject>();
            configuracion.listaPanelesDivisiones = new List<GameObject>();
            // A single row prefab is built before the loop so that all four game-over panels
            // instantiate from the same object.
            GameObject prefabPuntuacion = prefabPanelPuntuacion();
            // For i = 1..4, panel names are padded to two digits ("PanelJugador-01"), but the
            // divisions panels are not ("PanelDivisiones-1").
            for (int i = 1; i <= 4; i++)
            {
                b.panelesJugador[i - 1] = panelJugador(i, panelJugadores, ui);
                b.panelesGameOver[i - 1] = panelGameOver(i, panelesGameOver, prefabPuntuacion);
                configuracion.listaResultados.Add(Construir.texto("LblResultados-" + i.ToString("00"), ui.panelResultados).gameObject);
                configuracion.listaPanelesDivisiones.Add(Construir.ui("PanelDivisiones-" + i, canvas));
            }
            // The container of all four game-over panels is tied to FinNivel, the same state as
            // the victory/defeat menu.
            estado(ui, panelesGameOver, EstadoJuego.FinNivel);

            // un panel de pregunta y de acciones para jugar con una mano o con dos
            ui.panelPreguntaJugador1 = b.panelesJugador[0].transform.Find("PanelPregunta").gameObject;
            // Transform.Find looks only at direct children by exact name, so renaming
            // "PanelPregunta" or "PanelAcciones" in panelJugador makes it return null and the
            // .gameObject access throw.
            ui.panelAccionesJugador1 = b.panelesJugador[0].transform.Find("PanelAcciones").gameObject;
            // Each layout is an empty rect whose anchors span only horizontally (equal y values).
            // One hand: the question takes x 0–0.6 and the actions x 0.6–1. Two hands: the
            // question is centered at x 0.2–0.8 and the actions span the full width.
            ui.golayoutPanelPregunta1Mano = anclas("LayoutPanelPregunta1Mano", canvas, new Vector2(0, 0.1f), new Vector2(0.6f, 0.1f));
            ui.golayoutPanelPregunta2Manos = anclas("LayoutPanelPregunta2Manos", canvas, new Vector2(0.2f, 0.1f), new Vector2(0.8f, 0.1f));
            ui.golayoutPanelAcciones1Mano = anclas("LayoutPanelAcciones1Mano", canvas, new Vector2(0.6f, 0), new Vector2(1, 0));
            ui.golayoutPanelAcciones2Manos = anclas("LayoutPanelAcciones2Manos", canvas, new Vector2(0, 0), new Vector2(1, 0));

            // A single loading panel is created and given to both the pause menu and the
            // victory/defeat menu.
            PanelLoading cargando = PanelesComunes.panelLoading(canvas);
            menuPausa(canvas, ui).panelLoading = cargando;
            menuVictoriaDerrota(canvas, ui).panelLoading = cargando;
            b.panelDialogo = PanelesComunes.dialogo(canvas).gameObject;
            return canvas;
        }

        /// <summary>
        /// Records one entry pairing an object with the states passed. For example, estado(ui,
        /// pregunta, Activo, Tutorial) adds one entry whose list holds those two states. Calling it
        /// twice for the same object adds two separate entries.
        /// </summary>
        static void estado(AdministradorUI ui, GameObject go, params EstadoJuego[] estados) =>
            ui.listaUiEstado.Add(new EstructUIEstado { ui = go, listaEstados = new List<EstadoJuego>(estados) });

        /// <summary>
        /// The cast assumes Construir.ui gives the object a RectTransform; otherwise it throws
        /// InvalidCastException.
        /// </summary>
        static Transform anclas(string nombre, GameObject padre, Vector2 min, Vector2 max)
        {
            var rt = (RectTransform)Construir.ui(nombre, padre).transform;
            rt.anchorMin = min; rt.anchorMax = max;
            return rt;
        }

        /// <summary>
        /// Builds player n's panel (n from 1 to 4). The GUIAcciones component is created first
        /// because the answer buttons, the action buttons and both neurometers all keep a reference
        /// to it.
        /// </summary>
        static GameObject panelJugador(int n, GameObject padre, AdministradorUI ui)
        {
            GameObject panel = Construir.ui("PanelJugador-" + n.ToString("00"), padre);
            var acciones = Construir.objeto<GUIAcciones>("Acciones", panel);

            GameObject pregunta = Construir.ui("PanelPregunta", panel);
            Construir.texto("LblPregunta", Construir.ui("PanelTextoPregunta", pregunta));
            // Two parallel sets of four answer buttons are built, one for touch and one for
            // gamepad; both report to the same GUIAcciones.
            foreach (string tipo in new[] { "Mobile", "GamePad" })
            {
                GameObject botones = Construir.ui("PanelBotones-" + tipo, pregunta);
                for (int r = 1; r <= 4; r++)
                {
                    // The loop variable is copied so each lambda captures its own value. Capturing
                    // r directly would share one variable that ends at 5, so every button would
                    // send 5 instead of 1–4.
                    int respuesta = r;
                    Button btn = Construir.boton("BtnRespuesta-" + r.ToString("00"), botones, () => acciones.recibirRespuesta(respuesta));
                    Construir.texto("LblRespuesta-" + r.ToString("00"), btn.gameObject);
                }
            }

            GameObject indicadores = Construir.ui("PanelIndicadores", panel);
            foreach (string nombre in new[] { "TxtPuesto", "TxtNumeroVuelta", "TxtPuntuacion", "TxtTiempoTranscurrido", "TxtTiempoRestante" })
                Construir.texto(nombre, indicadores);
            // Both coin texts are named "TxtMonedas"; only their parents ("PanelMonedas" or
            // "PanelMonedasAzules") tell them apart, so lookups must go through the parent.
            Construir.texto("TxtMonedas", Construir.ui("PanelMonedas", indicadores));
            Construir.texto("TxtMonedas", Construir.ui("PanelMonedasAzules", indicadores));
            // Two neurometers are built under the indicators, both wired to the same GUIAcciones.
            neurometro("PanelNeurometro", indicadores, acciones);
            neurometro("PanelNeurometro-01", indicadores, acciones);

            GameObject preparacion = Construir.ui("PanelPreparacion", panel);
            Construir.texto("LblPreparacion", preparacion);
            panel.AddComponent<PanelJugador>().lblListo = Construir.texto("LblListo", preparacion);
            GameObject fin = Construir.ui("PanelPreparacionFin", panel);
            Construir.texto("LblPreparacionFin", fin);

            GameObject panelAcciones = Construir.ui("PanelAcciones", panel);
            // One action button is created per value of ETipoAccion and named "Btn" plus the
            // value's name, so adding an enum value adds a button here with no other change.
            foreach (UIClickDownJugadorAcciones.ETipoAccion tipo in System.Enum.GetValues(typeof(UIClickDownJugadorAcciones.ETipoAccion)))
            {
                GameObject btn = Construir.ui("Btn" + tipo, panelAcciones);
                // The Image gives the button a Graphic that UI raycasts can hit; without it, the
                // click component on the object would receive no pointer events.
                btn.AddComponent<Image>();
                var clic = btn.AddComponent<UIClickDownJugadorAcciones>();
                clic.guiAcciones = acciones;
                clic.tipoAccion = tipo;
            }

            estado(ui, preparacion, EstadoJuego.Preparacion);
            estado(ui, pregunta, EstadoJuego.Activo, EstadoJuego.Tutorial);
            estado(ui, panelAcciones, EstadoJuego.Activo, EstadoJuego.Tutorial);
            // The indicators stay visible through preparation, play, tutorial, pause and the
            // end-of-level preparation. The question and action panels show only during play and
            // tutorial.
            estado(ui, indicadores, EstadoJuego.Preparacion, EstadoJuego.Activo, EstadoJuego.Tutorial, EstadoJuego.EnPausa, EstadoJuego.PreparacionFinNivel);
            estado(ui, fin, EstadoJuego.PreparacionFinNivel);
            return panel;
        }

        /// <summary>
        /// The turbo button starts non-interactable and both color-animation objects start hidden.
        /// </summary>
        static void neurometro(string nombre, GameObject padre, GUIAcciones acciones)
        {
            GameObject go = Construir.ui(nombre, padre);
            var panel = go.AddComponent<PanelNeurometro>();
            panel.guiAcciones = acciones;
            panel.sliderNeurometro = Construir.deslizador("SliderNeurometro", go);
            panel.btnNeuroTurbo = Construir.boton("BtnNeuroTurbo", go, panel.btnNeuroTurbo_Click);
            panel.btnNeuroTurbo.interactable = false;
            panel.animacionColor = Construir.ui("AnimacionColor", go);
            panel.animacionColorBorde = Construir.ui("AnimacionColorBorde", go);
            panel.animacionColor.SetActive(false);
            panel.animacionColorBorde.SetActive(false);
        }

        /// <summary>
        /// Shortcut that returns the GameObject of a new text, since the PanelGameOver fields take
        /// GameObjects.
        /// </summary>
        static GameObject lbl(string nombre, GameObject padre) => Construir.texto(nombre, padre).gameObject;

        /// <summary>
        /// Builds one game-over panel with three sections: results, incorrect answers and score
        /// lists, each reached through one of the three top buttons. BtnSoluciones is wired to the
        /// incorrect-answers handler.
        /// </summary>
        static GameObject panelGameOver(int n, GameObject padre, GameObject prefabPuntuacion)
        {
            GameObject go = Construir.ui("PanelGameOver-" + n.ToString("00"), padre);
            var p = go.AddComponent<PanelGameOver>();
            p.colorPanelActivo = Color.white; p.colorPanelInactivo = gris; p.colorPanelPuntuacionJugador = verde;
            p.prefabPanelPuntuacion = prefabPuntuacion;
            p.btnResultados = Construir.boton("BtnResultados", go, p.btnResultados_Click).gameObject;
            p.btnSoluciones = Construir.boton("BtnSoluciones", go, p.btnRespuestasIncorrectas_Click).gameObject;
            p.btnPuntuaciones = Construir.boton("BtnPuntuaciones", go, p.btnPuntuaciones_Click).gameObject;

            // The chained assignment stores the section in PanelGameOver and also keeps it as the
            // parent for the labels below.
            GameObject res = p.panelResultados = Construir.ui("PanelResultados", go);
            p.panelImgPuesto = Construir.ui("PanelImgPuesto", res);
            p.lblPuesto = lbl("LblPuesto", res);
            p.lblTiempo = lbl("LblTiempo", res);
            p.lblPuntuacion = lbl("LblPuntuacion", res);
            p.lblPuntuacionValor = lbl("LblPuntuacionValor", res);
            p.lblMejorPuntuacionTiempo = lbl("LblMejorPuntuacionTiempo", res);
            p.lblRespuestasCorrectas = lbl("LblRespuestasCorrectas", res);
            p.lblRespuestasIncorrectas = lbl("LblRespuestasIncorrectas", res);
            // Each operation gets a name label and a value label, followed further down by an
            // increment label and a slider, in the order sums, subtractions, multiplications,
            // divisions.
            p.lblNivelSumas = lbl("LblNivelSumas", res); p.lblValorNivelSumas = lbl("LblValorNivelSumas", res);
            p.lblNivelRestas = lbl("LblNivelRestas", res); p.lblValorNivelRestas = lbl("LblValorNivelRestas", res);
            p.lblNivelMultiplicaciones = lbl("LblNivelMultiplicaciones", res); p.lblValorNivelMultiplicaciones = lbl("LblValorNivelMultiplicaciones", res);
            p.lblNivelDivisiones = lbl("LblNivelDivisiones", res); p.lblValorNivelDivisiones = lbl("LblValorNivelDivisiones", res);
            p.lblIncrementoSumas = lbl("LblIncrementoSumas", res);
            p.lblIncrementoRestas = lbl("LblIncrementoRestas", res);
            p.lblIncrementoMultiplicaciones = lbl("LblIncrementoMultiplicaciones", res);
            p.lblIncrementoDivisiones = lbl("LblIncrementoDivisiones", res);
            p.sliderSumas = Construir.deslizador("SliderSumas", res);
            p.sliderRestas = Construir.deslizador("SliderRestas", res);
            p.sliderMultiplicaciones = Construir.deslizador("SliderMultiplicaciones", res);
            p.sliderDivisiones = Construir.deslizador("SliderDivisiones", res);

            GameObject inc = p.panelRespuestasIncorrectas = Construir.ui("PanelRespuestasIncorrectas", go);
            p.lblRespuestaCorrecta = lbl("LblRespuestaCorrecta", inc);
            p.lblTuRespuesta = lbl("LblTuRespuesta", inc);
            GameObject soluciones = Construir.ui("PanelSoluciones", inc);
            p.lblSolucionesAEquivocaciones = lbl("LblSolucionesAEquivocaciones", soluciones);
            p.lblRespuestasJugador = lbl("LblRespuestasJugador", soluciones);

            // Country and global scores each get a title, a label and a container for rows. The
            // friends panel is created empty.
            GameObject pun = p.panelPuntuaciones = Construir.ui("PanelPuntuaciones", go);
            p.btnPuntuacionesPais = Construir.boton("BtnPuntuacionesPais", pun, p.btnPuntuacionesPais_Click).gameObject;
            p.btnPuntuacionesGlobal = Construir.boton("BtnPuntuacionesGlobal", pun, p.btnPuntuacionesGlobal_Click).gameObject;
            p.btnPuntuacionesAmigos = Construir.boton("BtnPuntuacionesAmigos", pun, p.btnPuntuacionesAmigos_Click).gameObject;
            GameObject pais = p.panelPuntuacionesPais = Construir.ui("PanelPuntuacionesPais", pun);
            p.lblMejoresPuntuacionesPorPais = lbl("LblMejoresPuntuacionesPorPais", pais);
            p.lblPais = lbl("LblPais", pais);
            p.contenedorPuntuacionesPais = Construir.ui("ContenedorPuntuacionesPais", pais);
            GameObject global = p.panelPuntuacionesGlobal = Construir.ui("PanelPuntuacionesGlobal", pun);
            p.lblMejoresPuntuacionesGlobal = lbl("LblMejoresPuntuacionesGlobal", global);
            p.lblGlobal = lbl("LblGlobal", global);
            p.contenedorPuntuacionesGlobal = Construir.ui("ContenedorPuntuacionesGlobal", global);
            p.panelPuntuacionesAmigos = Construir.ui("PanelPuntuacionesAmigos", pun);
            return go;
        }

        // Una fila de las listas de puntuaciones (prefab que PanelGameOver instancia por cada puntuación del servidor).
        static GameObject prefabPanelPuntuacion()
        {
            // The row root is created through Motor.crearPrefab with a RectTransform, and gets an
            // Image as its background.
            GameObject p = Motor.crearPrefab("PanelPuntuacion", typeof(RectTransform));
            p.AddComponent<Image>();
            var fila = p.AddComponent<PanelPuntuacion>();
            fila.imgBandera = Construir.ui("ImgBandera", p).AddComponent<Image>();
            fila.imgPersonaje = Construir.ui("ImgPersonaje", p).AddComponent<Image>();
            fila.lblPosicion = Construir.texto("LblPosicion", p);
            fila.lblNomnbre = Construir.texto("LblNombre", p);
            fila.lblPuntuacion = Construir.texto("LblPuntuacion", p);
            fila.panelDificultad = Construir.ui("PanelDificultad", p);
            // Four difficulty icons are built under PanelDificultad, numbered 1 to 4.
            fila.iconoDificultad1 = Construir.ui("IconoDificultad-1", fila.panelDificultad);
            fila.iconoDificultad2 = Construir.ui("IconoDificultad-2", fila.panelDificultad);
            fila.iconoDificultad3 = Construir.ui("IconoDificultad-3", fila.panelDificultad);
            fila.iconoDificultad4 = Construir.ui("IconoDificultad-4", fila.panelDificultad);
            return p;
        }

        // GUIPausa queda en un objeto siempre activo (el botón de pausa lo llama); su panel se muestra en pausa.
        static GUIPausa menuPausa(GameObject canvas, AdministradorUI ui)
        {
            // The pause button is placed directly on the canvas, not under this object. The
            // PanelPausa is placed under it, so hiding the panel does not hide the button.
            var pausa = Construir.objeto<GUIPausa>("GUIPausa", canvas);
            pausa.colorBtnSeleccionado = verde; pausa.colorBtnNormal = Color.white; pausa.colorBtnDeshabilitado = gris;
            ui.btnPausa = pausa.btnPausa = Construir.boton("BtnPausa", canvas, pausa.btnPausa_Click).gameObject;
            GameObject panel = Construir.ui("PanelPausa", pausa.gameObject);
            pausa.lblPausasRestantes = Construir.texto("LblPausasRestantes", panel);
            // For these three buttons, the label fields take the Text found inside each button.
            // The label's name is set later by nombrarEtiquetas.
            pausa.lblContinuar = Construir.boton("BtnContinuar", panel, pausa.btnContinuar, "").GetComponentInChildren<Text>();
            pausa.lblReintentar = Construir.boton("BtnReintentar", panel, pausa.btnReiniciar, "").GetComponentInChildren<Text>();
            pausa.lblSalir = Construir.boton("BtnSalir", panel, pausa.btnSalir, "").GetComponentInChildren<Text>();
            pausa.lblControles = Construir.texto("LblControles", panel);
            // The two control buttons get explicitly named labels, so nombrarEtiquetas leaves
            // those labels as they are.
            Button una = Construir.boton("BtnControl1Mano", panel, pausa.btnControl1Mano_Click);
            Button dos = Construir.boton("BtnControl2Manos", panel, pausa.btnControl2Manos_Click);
            pausa.btnControl1Mano = una.gameObject; pausa.btnControl2Manos = dos.gameObject;
            pausa.lblControl1Mano = Construir.texto("LblControl1Mano", una.gameObject);
            pausa.lblControl2Manos = Construir.texto("LblControl2Manos", dos.gameObject);
            // Must run after all the panel's buttons exist. For example, a Text still named "Text"
            // inside "BtnSalir" becomes "LblSalir".
            nombrarEtiquetas(panel);
            // The pause button is visible only in Activo and its panel only in EnPausa.
            estado(ui, ui.btnPausa, EstadoJuego.Activo);
            estado(ui, panel, EstadoJuego.EnPausa);
            return pausa;
        }

        /// <summary>
        /// The field names do not match the object names: btnSalir is "BtnMenu" and btnContinuar is
        /// "BtnSiguiente".
        /// </summary>
        static GUIMenuVictoriaDerrota menuVictoriaDerrota(GameObject canvas, AdministradorUI ui)
        {
            GameObject panel = Construir.ui("PanelMenuVictoriaDerrota", canvas);
            var menu = panel.AddComponent<GUIMenuVictoriaDerrota>();
            menu.btnSalir = Construir.boton("BtnMenu", panel, menu.btnMenu_Click).gameObject;
            menu.btnReiniciar = Construir.boton("BtnReiniciar", panel, menu.btnReinicar_Click).gameObject;
            menu.btnContinuar = Construir.boton("BtnSiguiente", panel, menu.btnSiguiente_Click).gameObject;
            menu.lblSalir = Construir.texto("LblMenu", menu.btnSalir);
            menu.lblReiniciar = Construir.texto("LblReiniciar", menu.btnReiniciar);
            menu.lblContinuar = Construir.texto("LblSiguiente", menu.btnContinuar);
            estado(ui, panel, EstadoJuego.FinNivel);
            return menu;
        }

        // Las etiquetas de los botones del menú de pausa llevan el nombre de su botón con "Lbl" en vez de "Btn".
        static void nombrarEtiquetas(GameObject panel)
        {
            // Passing true includes buttons and texts on inactive objects; the search starts at
            // the panel itself.
            foreach (Button b in panel.GetComponentsInChildren<Button>(true))
            {
                Text t = b.GetComponentInChildren<Text>(true);
                // Only a text named exactly "Text" is renamed. Substring(3) drops a three-letter
                // prefix, which every button built in menuPausa has ("Btn").
                if (t != null && t.name == "Text") t.name = "Lbl" + b.name.Substring(3);
            }
        }
    }
}
