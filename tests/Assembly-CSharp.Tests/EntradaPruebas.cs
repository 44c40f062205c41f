// Las formas de jugar la carrera: teclado (Teclado), gamepad (AdministradorInput), deslizamientos en la pantalla
// (Swipe3, y Swipe2 si se enciende) y los botones de la pantalla (UIClickDownJugadorAcciones y las respuestas de
// GUIAcciones). Saltar y atacar sobre el piso se prueban en PistaPruebas.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    public class EntradaPruebas
    {
        // Un dedo que toca en un punto, se desliza y se levanta en otro: un cuadro por fase (el primer movimiento se
        // informa aún en el punto de partida).
        static void deslizar(float x1, float y1, float x2, float y2)
        {
            // Four frames: touch down, a first Moved still at the start point, a Moved at the end
            // point, then lift.
            foreach (var (x, y, fase) in new[] { (x1, y1, TouchPhase.Began), (x1, y1, TouchPhase.Moved), (x2, y2, TouchPhase.Moved), (x2, y2, TouchPhase.Ended) })
            {
                Motor.fijarToques(new Touch { position = new Vector2(x, y), phase = fase });
                Motor.avanzarFrame();
            }
        }

        /// <summary>
        /// Twenty frames let the lane change finish before the lane index is read.
        /// </summary>
        static int carril() { Motor.ejecutar(20); return Jugadores.carril(1).getIndiceCarrilActual(); }
        static string swipe() => GameObject.Find("TxtSwipe").GetComponent<Text>().text;

        static void iniciarCarrera() =>
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 1, false, ETipoPregunta.suma);

        [Fact]
        public void TecladoGamepadToquesYBotonesCambianDeCarrilYContestan()
        {
            using var entorno = new Entorno();
            iniciarCarrera();
            Carrera.iniciar();
            Motor.pulsarTecla(KeyCode.LeftArrow);
            Assert.Equal(-1, carril());
            Motor.clic(GameObject.Find("BtnMoverDer"));
            Assert.Equal(0, carril());
            deslizar(600, 300, 400, 300);
            Assert.Equal(-1, carril());
            // The axis is held for one frame and then released, so the gamepad moves only one
            // lane.
            Motor.fijarEje("P1-Horizontal", 1);
            Motor.avanzarFrame();
            Motor.fijarEje("P1-Horizontal", 0);
            Assert.Equal(0, carril());

            // una respuesta correcta con cada forma: la tecla, el botón de la pantalla y el del gamepad
            for (int i = 0; i < 3; i++)
            {
                int opcion = Jugadores.opcion(1, true);
                // Alpha0 plus the option (1 to 4) gives the keys 1 to 4.
                if (i == 0) Motor.pulsarTecla(KeyCode.Alpha0 + opcion);
                else if (i == 1) Motor.clic(GameObject.Find("BtnRespuesta-0" + opcion));
                else Motor.pulsarBoton("P1-Respuesta-0" + opcion);
                Motor.avanzarFrame();
                // Each correct answer raises the neurometer by 0.1, so after the third it reads
                // 0.3. The check uses 3 decimal places.
                Assert.Equal((i + 1) / 10f, Jugadores.neurometro(1), 3);
            }
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void UnDeslizamientoCuentaDesdeElUmbralPorSuDireccionMayorYSoloDuranteLaCarrera()
        {
            using var entorno = new Entorno();
            iniciarCarrera();
            Motor.cargarEscena(Escenas.juego);
            Motor.ejecutar(2);
            deslizar(600, 300, 300, 300);
            // The swipe is recognised during the countdown but the lane stays at 0.
            Assert.Equal(("Left Swipe", 0), (swipe(), carril()));   // en la cuenta regresiva no mueve
            Carrera.esperarPregunta();

            // Swipe3: 10 % del lado menor de la pantalla (72 de 720)
            deslizar(600, 300, 530, 300);
            Assert.Equal(("No Swipe", 0), (swipe(), carril()));
            deslizar(600, 300, 525, 300);
            Assert.Equal(("Left Swipe", -1), (swipe(), carril()));
            // Here dx is 80 and dy is 100, so the vertical direction wins and the swipe counts as
            // Up.
            deslizar(600, 300, 680, 400);
            Assert.Equal("Up Swipe", swipe());
            // Here dx is 100 and dy is -50, so the horizontal direction wins.
            deslizar(600, 300, 700, 250);
            Assert.Equal(("Right Swipe", 0), (swipe(), carril()));

            // Swipe2: 20 % del alto (144); hacia abajo no hace nada
            GameObject.Find("Swipe").GetComponent<Swipe3>().enabled = false;
            GameObject.Find("Swipe").GetComponent<Swipe2>().enabled = true;
            // A 140 px slide is below the 144 px threshold. The 150 px slide on the next try
            // crosses it.
            deslizar(600, 300, 740, 300);
            Assert.Equal(("No Swipe", 0), (swipe(), carril()));
            deslizar(600, 300, 750, 300);
            Assert.Equal(("Right Swipe", 1), (swipe(), carril()));
            // A 200 px slide downward is recognised but leaves the lane at 1.
            deslizar(600, 500, 600, 300);
            Assert.Equal(("Down Swipe", 1), (swipe(), carril()));
            Assert.Empty(Motor.errores);
        }
    }
}
