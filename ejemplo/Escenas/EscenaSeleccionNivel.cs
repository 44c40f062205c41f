// Escena de selección de nivel progresivo: cinco caminos (suma, resta, multiplicación, división, mixto) con sus
// desafíos, abiertos o bloqueados según el progreso guardado; nivel de los corredores PC; jugar lleva al color.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static class EscenaSeleccionNivel
    {
        // niveles por camino; los códigos (S-001…, R-001…, M-001…, D-001…, Mix-001…) están en Datos/niveles.json
        public const int nivelesPorCamino = 5;
        const int botonesDesafio = 6;

        static readonly Color[] coloresOperacion = { new Color(0.2f, 0.7f, 0.3f), new Color(0.2f, 0.5f, 0.9f), new Color(1f, 0.55f, 0.1f), new Color(0.6f, 0.3f, 0.8f), new Color(0.9f, 0.25f, 0.3f) };

        public static void construir()
        {
            // Shared scene setup is created before anything else, and the search manager it
            // returns is then given the dialog panel and the level manager.
            Construir.persistentes();
            AdministradorBusquedas busquedas = Construir.busquedas();
            GameObject canvas = Construir.ui("Canvas");
            // The dialog panel lives on the canvas, but only its GameObject is stored on the
            // search manager.
            busquedas.panelDialogo = PanelesComunes.dialogo(canvas).gameObject;
            // el menú va primero: su Start oculta lo que no corresponde antes de que los botones pongan sus textos
            var gui = Construir.objeto<GUISeleccionNivelProgresivo>("GUISeleccionNivelProgresivo", canvas);

            var progresion = Construir.objeto<Progresion>("Progresion");
            // This chained assignment gives every path nivelesPorCamino, so all five level counts
            // are 5.
            progresion.nivelesSuma = progresion.nivelesResta = progresion.nivelesMultiplicacion = progresion.nivelesDivision = progresion.nivelesMix = nivelesPorCamino;
            // The level manager sits under the search manager's object, reads the JSON asset, and
            // shares one Progresion instance with the menu.
            var niveles = Construir.objeto<AdministradorNiveles>("AdministradorNiveles", busquedas.gameObject);
            niveles.datosNiveles = Construir.archivo("Datos/niveles.json");
            niveles.progresion = progresion;
            busquedas.administradorNiveles = niveles.gameObject;
            gui.progresion = progresion;

            // Selected buttons are white and deselected ones gray, independent of the per-path
            // colors below.
            gui.colorBtnSeleccionado = Color.white;
            gui.colorBtnDeseleccionado = Color.gray;
            gui.colorBtnNueroHabilidadDeseleccionado = new Color(0.3f, 0.3f, 0.3f);
            gui.listaColoresDeseleccionadoPorOperacion = new List<Color>();
            gui.listaColoresOperaciones = new List<Color>();
            gui.listaColoresPanelOperacion = new List<Color>();
            gui.listaColoresBrilloPanelOperacion = new List<Color>();
            // Each base color feeds four lists in the same order, so every list ends with five
            // entries at matching indexes.
            foreach (Color c in coloresOperacion)
            {
                // Multiplying a Color by a float also scales alpha, so (0.2, 0.7, 0.3, 1) becomes
                // (0.12, 0.42, 0.18, 0.6), a darker and partly transparent tint.
                gui.listaColoresDeseleccionadoPorOperacion.Add(c * 0.6f);
                gui.listaColoresOperaciones.Add(c);
                // At 0.8 the same first color gives (0.16, 0.56, 0.24, 0.8).
                gui.listaColoresPanelOperacion.Add(c * 0.8f);
                // Lerp halfway to white keeps alpha at 1, so (0.2, 0.7, 0.3) becomes (0.6, 0.85,
                // 0.65).
                gui.listaColoresBrilloPanelOperacion.Add(Color.Lerp(c, Color.white, 0.5f));
            }
            // carrera, time attack, monedas doradas, monedas azules, duelo blanco y negro
            gui.listaIconosTipoDesafio = PanelesComunes.iconosDesafio();
            // Five colors, one per challenge type in the order named above.
            gui.listaColoresTipoDesafio = new List<Color> { Color.white, Color.cyan, Color.yellow, Color.blue, Color.gray };
            // Four colors, matching the 1 to 4 range of the difficulty sliders built below, and
            // the star colors on each challenge button repeat them in the same order.
            gui.listaColoresDificultad = new List<Color> { Color.green, Color.yellow, new Color(1f, 0.5f, 0f), Color.red };
            gui.iconoBloqueado = PanelesComunes.imagen("IconoBloqueado");

            // caminos: BtnCamino-0 … BtnCamino-4
            gui.lblCamino = Construir.texto("LblCamino", canvas);
            gui.contenedorPistas = Construir.ui("ContenedorCaminos", canvas);
            gui.contenedorPistas.AddComponent<VerticalLayoutGroup>().spacing = 10;
            string[] simbolos = { "+", "-", "x", "/", "+-x/" };
            // The loop runs simbolos.Length times, building BtnCamino-0 to BtnCamino-4, and all of
            // them call the same btnSeleccionPista with no argument.
            for (int i = 0; i < simbolos.Length; i++)
            {
                Button btn = Construir.boton("BtnCamino-" + i, gui.contenedorPistas, gui.btnSeleccionPista);
                var camino = btn.gameObject.AddComponent<BtnCamino>();
                // Each path button gets its own BtnCamino with a lock icon, its symbol text and a
                // new-label as children.
                camino.icono = Construir.ui("IconoCandado", btn.gameObject).AddComponent<Image>();
                camino.texto = Construir.texto("TxtCamino", btn.gameObject, simbolos[i]);
                camino.lblNuevo = Construir.texto("LblNuevo", btn.gameObject);
            }

            // desafíos: BtnDesafio-0 …; los que sobran se ocultan
            gui.lblDesafio = Construir.texto("LblDesafio", canvas);
            gui.contenedorDesafios = Construir.ui("ContenedorDesafios", canvas);
            gui.contenedorDesafios.AddComponent<VerticalLayoutGroup>().spacing = 10;
            // Every challenge button calls btnSeleccionDesafio, and any index beyond the available
            // challenges is hidden, as noted above.
            for (int i = 0; i < botonesDesafio; i++)
            {
                Button btn = Construir.boton("BtnDesafio-" + i, gui.contenedorDesafios, gui.btnSeleccionDesafio);
                var desafio = btn.gameObject.AddComponent<BtnDesafio>();
                desafio.outline = btn.gameObject.AddComponent<Outline>();
                desafio.icono = Construir.ui("Icono", btn.gameObject).AddComponent<Image>();
                desafio.lblNivel = Construir.texto("LblNivel", btn.gameObject);
                desafio.lblNuevo = Construir.texto("LblNuevo", btn.gameObject);
                // Four stars, easy to champion, each an Image carrying an Outline from estrella.
                desafio.imgFacil = estrella("ImgFacil", btn.gameObject);
                desafio.imgNormal = estrella("ImgNormal", btn.gameObject);
                desafio.imgDificil = estrella("ImgDificil", btn.gameObject);
                desafio.imgCampeon = estrella("ImgCampeon", btn.gameObject);
                desafio.colorFacilSuperado = Color.green;
                desafio.colorNormalSuperado = Color.yellow;
                desafio.colorDificilSuperado = new Color(1f, 0.5f, 0f);
                desafio.colorCampeonSuperado = Color.red;
                // An unbeaten star is white at 20% alpha, and its outline color is fully
                // transparent (alpha 0), so no outline shows.
                desafio.colorNoSuperado = new Color(1, 1, 1, 0.2f);
                desafio.colorOutlineSuperado = Color.black;
                desafio.colorOutlineNoSuperado = new Color(0, 0, 0, 0);
            }
            // The handle is a child of the scrollbar with its own Image and is kept as a separate
            // field.
            gui.scrollbarDesafio = Construir.ui("ScrollbarDesafios", canvas).AddComponent<Scrollbar>();
            gui.sliderHandleDesafio = Construir.ui("HandleDesafios", gui.scrollbarDesafio.gameObject);
            gui.sliderHandleDesafio.AddComponent<Image>();

            // el desafío elegido: operación, título, descripción y lo que incluye
            gui.panelColorOperacion = Construir.ui("PanelOperacion", canvas);
            gui.panelColorOperacion.AddComponent<Image>();
            gui.imgBrilloPanelOperacion = Construir.ui("BrilloOperacion", gui.panelColorOperacion);
            gui.imgBrilloPanelOperacion.AddComponent<Image>();
            gui.lblOperacion = Construir.texto("LblOperacion", gui.panelColorOperacion);
            gui.lblTitulo = Construir.texto("LblTitulo", gui.panelColorOperacion);
            gui.lblDescripcion = Construir.texto("LblDescripcion", gui.panelColorOperacion);
            gui.lblDesafioIncluye = Construir.texto("LblDesafioIncluye", gui.panelColorOperacion);
            gui.toggleSuma = operacion("ToggleSuma", gui.panelColorOperacion);
            gui.toggleResta = operacion("ToggleResta", gui.panelColorOperacion);
            gui.toggleMultiplicacion = operacion("ToggleMultiplicacion", gui.panelColorOperacion);
            gui.toggleDivision = operacion("ToggleDivision", gui.panelColorOperacion);
            gui.lblDificultadOperaciones = Construir.texto("LblDificultadOperaciones", gui.panelColorOperacion);
            // This slider only displays a value from 1 to 4 and is locked right after.
            gui.sliderDificultadOperaciones = Construir.deslizador("SliderDificultadOperaciones", gui.panelColorOperacion, 1, 4, true);
            gui.sliderDificultadOperaciones.interactable = false;

            // nivel de los corredores PC (1 fácil … 4 campeón); no se muestra en time attack
            gui.panelDificultad = Construir.ui("PanelDificultad", canvas);
            gui.lblDificultadPC = Construir.texto("LblDificultadPC", gui.panelDificultad);
            gui.lblDificultadPCValor = Construir.texto("LblDificultadPCValor", gui.panelDificultad);
            gui.sliderDificultad = Construir.deslizador("SliderDificultad", gui.panelDificultad, 1, 4, true);
            // The value is set before the listener is attached, so this initial 1 does not call
            // sliderDificultad_ValueChanged, and the lambda discards the float.
            gui.sliderDificultad.value = 1;
            gui.sliderDificultad.onValueChanged.AddListener(_ => gui.sliderDificultad_ValueChanged());
            // Four icons, one per step of the slider above.
            gui.iconoDificultad1 = Construir.ui("IconoDificultad1", gui.panelDificultad);
            gui.iconoDificultad2 = Construir.ui("IconoDificultad2", gui.panelDificultad);
            gui.iconoDificultad3 = Construir.ui("IconoDificultad3", gui.panelDificultad);
            gui.iconoDificultad4 = Construir.ui("IconoDificultad4", gui.panelDificultad);

            Construir.boton("BtnJugar", canvas, gui.btnJugar);
            Construir.boton("BtnRegresar", canvas, gui.btnRegresar_Click);
            // The loading panel is created last, after the play and back buttons.
            gui.panelLoading = PanelesComunes.panelLoading(canvas);
        }

        /// <summary>
        /// Creates a named child, adds an Outline and then an Image, and returns only the Image, so
        /// the Outline is reached through the GameObject.
        /// </summary>
        static Image estrella(string nombre, GameObject padre)
        {
            GameObject go = Construir.ui(nombre, padre);
            go.AddComponent<Outline>();
            return go.AddComponent<Image>();
        }

        /// <summary>
        /// Builds a toggle the player cannot change, and these four are for display only.
        /// </summary>
        static Toggle operacion(string nombre, GameObject padre)
        {
            Toggle t = Construir.interruptor(nombre, padre);
            t.interactable = false;
            return t;
        }
    }
}
