// Escena seleccionEvento: pestañas de eventos públicos (GUISeleccionEvento) y privados por PIN (GUIEventosPrivados),
// con sus tarjetas de evento (PanelEventoPatrocinado), los iconos de desafío, la descarga de las imágenes de los
// patrocinadores, el formulario de inscripción (GUIInscripcionEvento) y el panel de carga.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Ejemplo
{
    /// <summary>
    /// Builds the event selection scene: two tab panels, each with its own GUI and a fixed set of
    /// event cards. The icons, the loading panel and the single registration form are shared by
    /// both GUIs.
    /// </summary>
    public static class EscenaSeleccionEvento
    {
        /// <summary>
        /// Each list always gets exactly this many cards, named with indices 0 to 4 (for example,
        /// EventoPublico-0 to EventoPublico-4).
        /// </summary>
        const int tarjetasPorLista = 5;

        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
            GameObject canvas = Construir.ui("Canvas");

            // This one IconosDesafio object is handed to both the public and the private GUI.
            var iconos = Construir.objeto<IconosDesafio>("IconosDesafio", canvas);
            iconos.listaIconosTipoDesafio = PanelesComunes.iconosDesafio();
            // This list holds five colours. Its order is the order in which IconosDesafio receives
            // them.
            iconos.listaColoresTipoDesafio = new List<Color> { Color.green, Color.red, Color.yellow, Color.cyan, Color.gray };
            // Only the private-events GUI is given this image loader.
            var cargarImagenes = Construir.objeto<CargarImagenesPatrocinadores>("CargarImagenesPatrocinadores", canvas);
            // The public GUI, the private GUI and the registration form all share this single
            // loading panel.
            PanelLoading loading = PanelesComunes.panelLoading(canvas);

            // The form is built before the tabs so that both GUIs can receive the same instance
            // further down.
            GUIInscripcionEvento inscripcion = formularioInscripcion(canvas, loading);

            // pestañas
            var pestanas = Construir.objeto<PanelEventos>("PanelEventos", canvas);
            pestanas.colorPanelActivo = new Color(1f, 0.8f, 0f);
            pestanas.colorPanelInactivo = Color.gray;
            // The tab buttons are children of the canvas rather than of the tab panels. Each label
            // sits under its own button.
            pestanas.btnEventosPublicos = Construir.boton("BtnEventosPublicos", canvas, pestanas.btnEventosPublicos_Click).gameObject;
            pestanas.lblEventosPublicos = Construir.texto("LblEventosPublicos", pestanas.btnEventosPublicos);
            pestanas.btnEventosPrivados = Construir.boton("BtnEventosPrivados", canvas, pestanas.btnEventosPrivados_Click).gameObject;
            pestanas.lblEventosPrivados = Construir.texto("LblEventosPrivados", pestanas.btnEventosPrivados);
            pestanas.panelEventosPublicos = Construir.ui("PanelEventosPublicos", canvas);
            pestanas.panelEventosPrivados = Construir.ui("PanelEventosPrivados", canvas);

            // eventos públicos
            var gui = Construir.objeto<GUISeleccionEvento>("GUISeleccionEvento", canvas);
            gui.lblTitulo = Construir.texto("LblTitulo", canvas);
            gui.lblPublicos = Construir.texto("LblPublicos", pestanas.panelEventosPublicos);
            gui.lblPrivados = Construir.texto("LblPrivados", pestanas.panelEventosPrivados);
            // The cards are stacked inside this container, and the container is placed inside the
            // public tab panel.
            gui.contenedorPanelesEventos = contenedor("ContenedorEventosPublicos", pestanas.panelEventosPublicos);
            for (int i = 0; i < tarjetasPorLista; i++)
                tarjeta(gui.contenedorPanelesEventos, "Publico-" + i, gui.btnJugarEventoPatrocinado, gui.btnInformacionEventoPatrocinado, gui.btnIniciarInscripcion_Click);
            gui.iconosDesafio = iconos;
            gui.panelLoading = loading;
            gui.guiInscripcionEvento = inscripcion;
            // The back button is wired only through its click handler; no field keeps a reference
            // to it.
            Construir.boton("BtnVolver", canvas, gui.btnVolver);

            // eventos privados
            GameObject panelPrivados = pestanas.panelEventosPrivados;
            var privados = Construir.objeto<GUIEventosPrivados>("GUIEventosPrivados", canvas);
            privados.lblDescripcionEventosPrivados = Construir.texto("LblDescripcionEventosPrivados", panelPrivados);
            privados.lblNoSeEncontraronEventos = Construir.texto("LblNoSeEncontraronEventos", panelPrivados);
            // This label starts hidden and is only shown by GUIEventosPrivados.
            privados.lblNoSeEncontraronEventos.gameObject.SetActive(false);
            privados.inputPin = Construir.campo("InputPin", panelPrivados);
            // txtPin is the Text component that the input field displays, not the InputField
            // itself.
            privados.txtPin = privados.inputPin.textComponent;
            // The PIN button is only connected to btnVerificarPin_Click and is not stored
            // anywhere.
            Construir.boton("BtnVerificarPin", panelPrivados, privados.btnVerificarPin_Click);
            privados.contenedorPanelesEventos = contenedor("ContenedorEventosPrivados", panelPrivados);
            for (int i = 0; i < tarjetasPorLista; i++)
                tarjeta(privados.contenedorPanelesEventos, "Privado-" + i, privados.btnJugarEventoPatrocinado, privados.btnInformacionEventoPrivado, privados.btnIniciarInscripcion_Click);
            // The private list reuses the shared icons, loading panel and form. In addition, it
            // receives the image loader that the public list does not get.
            privados.cargarImagenesPatrocinadores = cargarImagenes;
            privados.iconosDesafio = iconos;
            privados.panelLoading = loading;
            privados.guiInscripcionEvento = inscripcion;
        }

        static GameObject contenedor(string nombre, GameObject padre)
        {
            // The VerticalLayoutGroup lays out the container's children in a column with 20 units
            // between them.
            GameObject c = Construir.ui(nombre, padre);
            c.AddComponent<VerticalLayoutGroup>().spacing = 20;
            return c;
        }

        // Tarjeta "Evento<tipo>-<n>": n es su índice (PanelEventoPatrocinado.getIndice); sus botones llevan el sufijo.
        static void tarjeta(GameObject contenedor, string sufijo, UnityAction jugar, UnityAction informacion, UnityAction inscripcion)
        {
            // With suffix "Privado-2", the card is named EventoPrivado-2 and its parts become
            // LblNombrePrivado-2, BtnJugarPrivado-2 and so on. This keeps every name unique across
            // both lists.
            GameObject go = Construir.ui("Evento" + sufijo, contenedor);
            go.AddComponent<Image>();
            go.AddComponent<LayoutElement>();
            var p = go.AddComponent<PanelEventoPatrocinado>();
            p.lblNombre = Construir.texto("LblNombre" + sufijo, go);
            p.lblPatrocinadoPor = Construir.texto("LblPatrocinadoPor" + sufijo, go);
            p.lblPatrocinador = Construir.texto("LblPatrocinador" + sufijo, go);
            p.lblDescripcion = Construir.texto("LblDescripcion" + sufijo, go);
            p.lblDescripcionURL = Construir.texto("LblDescripcionURL" + sufijo, go);
            p.lblTiempoRestante = Construir.texto("LblTiempoRestante" + sufijo, go);
            p.lblTiempo = Construir.texto("LblTiempo" + sufijo, go);
            p.imgLogo = Construir.ui("ImgLogo" + sufijo, go);
            p.imgLogo.AddComponent<Image>();
            p.imgIcono = Construir.ui("ImgIcono" + sufijo, go);
            p.imgIcono.AddComponent<Image>();
            p.panelFondoImgBanner = Construir.ui("FondoBanner" + sufijo, go);
            p.panelFondoImgBanner.AddComponent<Image>();
            // The banner image is a child of its background panel, so hiding or moving that panel
            // also affects the banner.
            p.imgBanner = Construir.ui("ImgBanner" + sufijo, p.panelFondoImgBanner);
            p.imgBanner.AddComponent<Image>();
            // The banner starts hidden, as does the play button a few lines below. Both remain off
            // until PanelEventoPatrocinado turns them on.
            p.imgBanner.SetActive(false);
            Button btnJugar = Construir.boton("BtnJugar" + sufijo, go, jugar);
            p.btnJugar = btnJugar.gameObject;
            p.lblJugar1 = Construir.texto("LblJugar" + sufijo, p.btnJugar);
            // Both labels sit under the play button, one named as its shadow.
            p.lblJugar2 = Construir.texto("LblJugarSombra" + sufijo, p.btnJugar);
            p.btnJugar.SetActive(false);
            p.btnInformacionEvento = Construir.boton("BtnInfo" + sufijo, go, informacion).gameObject;
            p.btnInscripcionEvento = Construir.boton("BtnInscripcion" + sufijo, go, inscripcion).gameObject;
            p.lblInscripcion = Construir.texto("LblInscripcion" + sufijo, p.btnInscripcionEvento);
        }

        /// <summary>
        /// Each name here must match public fields called panel&lt;Name&gt;, lbl&lt;Name&gt; and
        /// input&lt;Name&gt; on GUIInscripcionEvento. Reflection looks them up by name, so a
        /// missing or renamed field makes GetField return null, and the following SetValue call
        /// then throws.
        /// </summary>
        static readonly string[] campos = { "Nombre", "Apellido", "Edad", "Establecimiento", "Grado", "Seccion", "Carnet", "Clave", "Telefono", "Correo", "Estado", "Departamento" };

        // Formulario de inscripción: un panel por dato (panel<Dato> con lbl<Dato> e input<Dato>), oculto hasta que se pide.
        static GUIInscripcionEvento formularioInscripcion(GameObject canvas, PanelLoading loading)
        {
            // The form object is a child of the canvas, and all of its fields are parented under
            // PanelInscripcion.
            var f = Construir.objeto<GUIInscripcionEvento>("GUIInscripcionEvento", canvas);
            f.panelLoading = loading;
            f.panelInscripcion = Construir.ui("PanelInscripcion", f.gameObject);
            GameObject panel = f.panelInscripcion;
            f.lblInscripcion = Construir.texto("LblTituloInscripcion", panel);
            f.lblCompletaLaInformacion = Construir.texto("LblCompletaLaInformacion", panel);
            f.panelInformacionContacto = Construir.ui("PanelInformacionContacto", panel);
            f.lblDatosDeContacto = Construir.texto("LblDatosDeContacto", f.panelInformacionContacto);
            f.lblContactoSiFinalista = Construir.texto("LblContactoSiFinalista", f.panelInformacionContacto);
            foreach (string campo in campos)
            {
                GameObject p = Construir.ui("Panel" + campo, panel);
                // For "Edad", this step builds PanelEdad, LblCampoEdad and InputEdad and stores
                // them in panelEdad, lblEdad and inputEdad.
                typeof(GUIInscripcionEvento).GetField("panel" + campo).SetValue(f, p);
                typeof(GUIInscripcionEvento).GetField("lbl" + campo).SetValue(f, Construir.texto("LblCampo" + campo, p));
                typeof(GUIInscripcionEvento).GetField("input" + campo).SetValue(f, Construir.campo("Input" + campo, p));
            }
            f.panelGenero = Construir.ui("PanelGenero", panel);
            f.lblGenero = Construir.texto("LblCampoGenero", f.panelGenero);
            f.sliderGenero = Construir.deslizador("SliderGenero", f.panelGenero, 0, 1, true);
            // The two gender buttons are siblings of the slider inside PanelGenero, each with its
            // own click handler.
            Construir.boton("BtnFemenino", f.panelGenero, f.btnGeneroFemenino_Click);
            Construir.boton("BtnMasculino", f.panelGenero, f.btnGeneroMasculino_Click);
            Button inscribirme = Construir.boton("BtnInscribirme", panel, f.btnCompletarInscripcion_Click);
            f.lblInscribirme = Construir.texto("LblInscribirme", inscribirme.gameObject);
            // Hiding happens only after every child has been built. The GUIInscripcionEvento
            // object itself stays active, and only its panel is hidden.
            panel.SetActive(false);
            return f;
        }
    }
}
