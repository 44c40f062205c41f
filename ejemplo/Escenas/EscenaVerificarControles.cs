// Escena verificarControles: un panel por jugador (PanelJugador-01..04) con los iconos que VerificarInput enciende
// mientras se pulsan los botones y ejes del gamepad de ese jugador (P1-Respuesta-01, P2-Horizontal…): saltar, atacar,
// las cuatro direcciones y las cuatro respuestas. Regresar vuelve al título.
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static class EscenaVerificarControles
    {
        // los nombres que busca GUIVerificarAcciones dentro del panel de cada jugador
        static readonly string[] iconos = { "SaltarIzq", "SaltarDer", "MovimientoArriba", "MovimientoAbajo", "MovimientoIzq", "MovimientoDer", "AccionIzq", "AccionDer", "AccionArriba", "AccionAbajo" };

        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
            GameObject canvas = Construir.ui("Canvas");
            GameObject panelJugadores = Construir.ui("PanelJugadores", canvas);
            for (int n = 1; n <= 4; n++)
            {
                GameObject panel = Construir.ui("PanelJugador-" + n.ToString("00"), panelJugadores);
                Construir.objeto<GUIVerificarAcciones>("Acciones", panel);
                GameObject control = Construir.ui("Control", panel);
                foreach (string icono in iconos) Construir.ui(icono, control).AddComponent<Image>();
            }
            Construir.objeto<VerificarInput>("VerificarInput").panelJugadores = panelJugadores;
            var gui = Construir.objeto<GUIVerificarControles>("GUIVerificarControles", canvas);
            gui.panelLoading = PanelesComunes.panelLoading(canvas);
            Construir.boton("BtnRegresar", canvas, gui.btnRegresar_Click);
        }
    }
}
