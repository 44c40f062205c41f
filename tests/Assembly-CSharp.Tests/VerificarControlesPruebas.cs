// La verificación de controles: los botones y ejes del gamepad de cada jugador encienden los iconos de su panel.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    public class VerificarControlesPruebas
    {
        /// <summary>
        /// GameObject.Find only sees active objects, so the panel must be active.
        /// </summary>
        static Color icono(int jugador, string nombre) =>
            GameObject.Find("PanelJugador-0" + jugador).transform.Find("Control/" + nombre).GetComponent<Image>().color;

        [Fact]
        public void ElGamepadDeCadaJugadorEnciendeSusIconosYRegresarVuelveAlTitulo()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            Usuario.abrir(Escenas.titulo);
            Usuario.clic("BtnVerificarControles");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.verificarControles, 10));
            // One frame so the scene is ready before any input.
            Motor.ejecutar(1);

            // los botones se encienden el cuadro en que se pulsan, solo en el panel de su jugador
            for (int n = 1; n <= 4; n++)
            {
                Motor.pulsarBoton("P" + n + "-Respuesta-02");
                Motor.pulsarBoton("P" + n + "-Saltar");
                Motor.avanzarFrame();
                // Each earlier player is checked as unlit again, so an icon turns off the frame
                // after its press.
                for (int m = 1; m <= 4; m++)
                {
                    Assert.Equal(m == n ? Color.green : Color.white, icono(m, "AccionArriba"));
                    // SaltarIzq rests at this dark colour, not white like AccionArriba.
                    Assert.Equal(m == n ? Color.green : new Color(0.16f, 0.2f, 0.25f), icono(m, "SaltarIzq"));
                }
            }
            // un eje se enciende mientras se sostiene: a la izquierda y hacia abajo
            Motor.fijarEje("P3-Horizontal", -1);
            Motor.fijarEje("P3-Vertical", -1);
            // The axis stays held across several frames, and the icons must stay lit the whole
            // time.
            Motor.ejecutar(3);
            Assert.Equal((Color.green, Color.green), (icono(3, "MovimientoIzq"), icono(3, "MovimientoAbajo")));
            // A negative horizontal value lights only the left icon.
            Assert.NotEqual(Color.green, icono(3, "MovimientoDer"));
            Motor.fijarEje("P3-Horizontal", 0);
            Motor.fijarEje("P3-Vertical", 0);
            Motor.avanzarFrame();
            Assert.NotEqual(Color.green, icono(3, "MovimientoIzq"));

            Usuario.clic("BtnRegresar");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.titulo, 30));
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void ConMenosPanelesQueJugadoresSoloSeVerificanLosPanelesQueHay()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            // una escena con los paneles de dos jugadores para los cuatro de VerificarInput
            Motor.registrarEscena(Escenas.verificarControles, () =>
            {
                Ejemplo.EscenaVerificarControles.construir();
                // Panels 3 and 4 are taken out from under their parent, so player 2's panel must
                // still work. No error may be logged for players without a panel.
                foreach (string panel in new[] { "PanelJugador-03", "PanelJugador-04" }) GameObject.Find(panel).transform.SetParent(null);
            });
            Usuario.abrir(Escenas.verificarControles);
            Motor.pulsarBoton("P2-Respuesta-02");
            Motor.avanzarFrame();
            Assert.Equal(Color.green, icono(2, "AccionArriba"));
            Assert.Empty(Motor.errores);
        }
    }
}
