// Escena seleccionNivelMulti: la carrera multijugador local (pantalla dividida). Pista (BtnPista-0..2: R-001..R-003),
// variante de objetos (SliderVariante: R-00n-Obj-001..003), desafío (BtnDesafio-0 carrera, -1 time attack, -2 duelo
// blanco y negro), operaciones, cantidad de jugadores (SliderJugadores, 2 a 4), nivel de los PC (SliderDificultad),
// gamepad y corredores PC; jugar lleva a la carrera. El panel del desafío (GUIDatosPartida) describe la partida que
// DatosPartida tiene al abrir la escena.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static class EscenaSeleccionNivelMulti
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
            GameObject canvas = Construir.ui("Canvas");
            var datos = Construir.objeto<GUIDatosPartidaMultiplayer>("GUIDatosPartidaMultiplayer", canvas);
            var gui = Construir.objeto<GUISeleccionNivelMulti>("GUISeleccionNivelMulti", canvas);
            gui.guiDatosPartidaMultiplayer = datos;
            datos.conjuntoPistasCarrera = gui.conjuntoPistasCarrera = Construir.objeto<ConjuntoDatosPartida>("ConjuntoDatosPartida");
            gui.colorBtnSeleccionado = Color.white;
            gui.colorBtnDeseleccionado = Color.gray;

            // pistas y desafíos: el índice va en el nombre del botón, como lo lee GUISeleccionNivelMulti
            gui.lblPista = Construir.texto("LblPista", canvas);
            gui.contenedorPistas = Construir.ui("ContenedorPistas", canvas);
            gui.contenedorPistas.AddComponent<VerticalLayoutGroup>().spacing = 10;
            for (int i = 0; i < 3; i++)
            {
                string codigo = "R-" + (i + 1).ToString("000");
                Construir.boton("BtnPista-" + i, gui.contenedorPistas, () => gui.btnSeleccionPista_Click(codigo), codigo);
            }
            gui.lblDesafio = Construir.texto("LblDesafio", canvas);
            gui.contenedorDesafios = Construir.ui("ContenedorDesafios", canvas);
            gui.contenedorDesafios.AddComponent<VerticalLayoutGroup>().spacing = 6;
            for (int i = 0; i < 3; i++) Construir.boton("BtnDesafio-" + i, gui.contenedorDesafios, gui.btnSeleccionDesafio);
            gui.lblVariante = Construir.texto("LblVariante", canvas);
            gui.sliderVariante = Construir.deslizador("SliderVariante", canvas, 1, 3, true);
            gui.sliderVariante.value = 1;
            gui.sliderVariante.onValueChanged.AddListener(_ => datos.onValueChanged_SliderVariante());

            // operaciones, jugadores, nivel de los PC, gamepad y corredores PC
            gui.lblNeuroHabilidades = Construir.texto("LblNeuroHabilidades", canvas);
            datos.toggleSuma = Construir.interruptor("ToggleSuma", canvas);
            datos.toggleSuma.onValueChanged.AddListener(datos.onValueChanged_Suma);
            datos.toggleResta = Construir.interruptor("ToggleResta", canvas);
            datos.toggleResta.onValueChanged.AddListener(datos.onValueChanged_Resta);
            datos.toggleMultiplicacion = Construir.interruptor("ToggleMultiplicacion", canvas);
            datos.toggleMultiplicacion.onValueChanged.AddListener(datos.onValueChanged_Multiplicacion);
            datos.toggleDivision = Construir.interruptor("ToggleDivision", canvas);
            datos.toggleDivision.onValueChanged.AddListener(datos.onValueChanged_Division);
            gui.lblJugadoresH = Construir.texto("LblJugadoresH", canvas);
            gui.lblCantidad = Construir.texto("LblCantidad", canvas);
            datos.sliderJugadores = Construir.deslizador("SliderJugadores", canvas, 2, 4, true);
            datos.sliderJugadores.onValueChanged.AddListener(_ => datos.onValueChanged_SliderCantidadJugadores());
            gui.lblJugadoresPC = Construir.texto("LblJugadoresPC", canvas);
            gui.lblDificultad = Construir.texto("LblDificultad", canvas);
            datos.sliderDificultad = Construir.deslizador("SliderDificultad", canvas, 1, 4, true);
            datos.sliderDificultad.onValueChanged.AddListener(_ => datos.onValueChanged_SliderDificultad());
            gui.lblUsarGamepad = Construir.texto("LblUsarGamepad", canvas);
            datos.toggleUtilizarGamepad = Construir.interruptor("ToggleUtilizarGamepad", canvas);
            datos.toggleUtilizarGamepad.onValueChanged.AddListener(datos.onValueChanged_UtilizarGamepad);
            gui.lblUsarJugadoresPC = Construir.texto("LblUsarJugadoresPC", canvas);
            datos.toggleUtilizarJugadoresPC = Construir.interruptor("ToggleUtilizarJugadoresPC", canvas);
            datos.toggleUtilizarJugadoresPC.onValueChanged.AddListener(datos.onValueChanged_UtilizarJugadoresPC);

            panelDesafio(canvas, datos);
            gui.panelLoading = PanelesComunes.panelLoading(canvas);
            Construir.boton("BtnJugar", canvas, gui.btnJugar);
            Construir.boton("BtnRegresar", canvas, gui.btnRegresar_Click);
        }

        // El desafío de la partida que trae DatosPartida: icono, título, descripción, lo que incluye (las mismas
        // operaciones) y su nivel, que aquí solo se muestra.
        static void panelDesafio(GameObject canvas, GUIDatosPartidaMultiplayer datos)
        {
            GameObject panel = Construir.ui("PanelDesafio", canvas);
            var desafio = panel.AddComponent<GUIDatosPartida>();
            desafio.toggleSuma = datos.toggleSuma; desafio.toggleResta = datos.toggleResta;
            desafio.toggleMultiplicacion = datos.toggleMultiplicacion; desafio.toggleDivision = datos.toggleDivision;
            desafio.imgIcono = Construir.ui("IconoDesafio", panel).AddComponent<Image>();
            // carrera, time attack, monedas doradas, monedas azules, duelo blanco y negro
            desafio.listaIconosTipoDesafio = PanelesComunes.iconosDesafio();
            desafio.listaColoresTipoDesafio = new List<Color> { Color.white, Color.cyan, Color.yellow, Color.blue, Color.gray };
            desafio.lblTitulo = Construir.texto("LblTituloDesafio", panel);
            desafio.lblObjetivo = Construir.texto("LblObjetivo", panel);
            desafio.lblDescripcion = Construir.texto("LblDescripcion", panel);
            desafio.lblDesafioIncluye = Construir.texto("LblDesafioIncluye", panel);
            desafio.lblDificultad = Construir.texto("LblDificultadDesafio", panel);
            desafio.sliderDificultad = Construir.deslizador("SliderDificultadDesafio", panel, 1, 4, true);
            desafio.sliderDificultad.interactable = false;
        }
    }
}
