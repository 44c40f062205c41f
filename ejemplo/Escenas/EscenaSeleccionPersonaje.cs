// Escena de selección del color del corredor: anterior / siguiente, jugar (a la carrera) y regresar al título.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static class EscenaSeleccionPersonaje
    {
        public static void construir()
        {
            Construir.persistentes();
            AdministradorBusquedas busquedas = Construir.busquedas();
            busquedas.estilosJugadores = PanelesComunes.estilosJugadores(busquedas.gameObject).gameObject;

            // el corredor que se muestra, con el traje y el casco que cambian de material
            JugadorColor jugadorColor = PanelesComunes.jugadorColor(Construir.objeto("Corredor"));

            GameObject canvas = Construir.ui("Canvas");
            var gui = Construir.objeto<GUISeleccionColor>("GUISeleccionColor", canvas);
            gui.jugadorColor = jugadorColor;
            gui.conjuntoPistasCarrera = Construir.objeto<ConjuntoDatosPartida>("ConjuntoDatosPartida");
            gui.panelLoading = PanelesComunes.panelLoading(canvas);
            Construir.boton("BtnColorAnterior", canvas, gui.seleccionarColorAnterior);
            Construir.boton("BtnColorSiguiente", canvas, gui.seleccionarColorSiguiente);
            Button jugar = Construir.boton("BtnJugar", canvas, gui.btnJugar_Click);
            gui.lblJugar = Construir.texto("LblJugar", jugar.gameObject);
            Construir.boton("BtnRegresar", canvas, gui.btnRegresar_Click);
        }
    }
}
