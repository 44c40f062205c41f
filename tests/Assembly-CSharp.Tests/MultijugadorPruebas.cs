// El multijugador local: la pantalla que arma la partida, la carrera en pantalla dividida con una vista y un panel por
// jugador, y cada jugador contestando y cambiando de carril con sus propios botones y ejes del gamepad.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    // Lo que ve y toca cada jugador en la carrera: su panel, su pregunta, su neurómetro y su carril.
    static class Jugadores
    {
        /// <summary>
        /// panelesJugador is indexed from zero, so player n (1 to 4) maps to element n-1; player 1
        /// is panelesJugador[0].
        /// </summary>
        public static Transform panel(int n) => Carrera.busquedas().panelesJugador[n - 1].transform;
        /// <summary>
        /// An empty label means the player has no question yet, which activos and the race loop
        /// check before answering.
        /// </summary>
        public static string pregunta(int n) => panel(n).Find("PanelPregunta/PanelTextoPregunta/LblPregunta").GetComponent<Text>().text;
        /// <summary>
        /// The neurometer value of player n, taken from the first PanelNeurometro found under that
        /// player's panel.
        /// </summary>
        public static float neurometro(int n) => panel(n).GetComponentInChildren<PanelNeurometro>().sliderNeurometro.value;
        /// <summary>
        /// The name is built as "GrupoJugador-0" plus n, so player 3 is "GrupoJugador-03"; this
        /// only fits single-digit player numbers.
        /// </summary>
        public static MovimientoIzqDer carril(int n) => GameObject.Find("GrupoJugador-0" + n).GetComponentInChildren<MovimientoIzqDer>();

        // La opción (1 a 4) que contesta bien la pregunta del jugador, o una que contesta mal.
        public static int opcion(int n, bool bien)
        {
            // The question text is evaluated as an arithmetic expression and cast to int; for
            // example "7 - 3" gives 4.
            int correcta = (int)InfixExpressionCalculator.EvaluateInfix(pregunta(n));
            // Only active children whose name starts with "PanelBotones" are read, so whichever
            // button set is showing (keyboard or gamepad) is used. For each of its four labels,
            // (label == correcta) == bien returns the first right option when bien is true and the
            // first wrong one otherwise.
            foreach (Transform botones in panel(n).Find("PanelPregunta"))
                if (botones.name.StartsWith("PanelBotones") && botones.gameObject.activeSelf)
                    for (int i = 1; i <= 4; i++)
                        if ((int.Parse(botones.Find("BtnRespuesta-0" + i + "/LblRespuesta-0" + i).GetComponent<Text>().text) == correcta) == bien) return i;
            // 0 is returned when no active button set has a matching label; real options run from
            // 1 to 4.
            return 0;
        }

        // La carrera empezó y los n jugadores tienen su primera pregunta.
        public static bool activos(int n)
        {
            // Any state other than Activo, such as before the race starts, counts as not active.
            if (Carrera.juego().getEstado() != EstadoJuego.Activo) return false;
            // Players 1 to n must all show a non-empty question; players above n are not checked.
            for (int i = 1; i <= n; i++) if (pregunta(i) == "") return false;
            return true;
        }
    }

    /// <summary>
    /// Every test creates its own Entorno with using, so it lasts exactly for that test.
    /// </summary>
    public class MultijugadorPruebas
    {
        // Del título a la pantalla multijugador.
        static void abrirMultijugador()
        {
            Usuario.perfil("ANA");
            Usuario.abrir(Escenas.titulo);
            // The scene change has a limit of 10 to reach the multiplayer selection, then one more
            // step lets that screen set itself up before its controls are read.
            Usuario.clic("BtnMultijugador");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionNivelMulti, 10));
            Motor.ejecutar(1);
        }

        /// <summary>
        /// Sets the player count, presses play, then waits until the race scene loads and all of
        /// those players have a first question; the wait for questions gets the larger limit of
        /// 300.
        /// </summary>
        static void jugar(int jugadores)
        {
            // Assigning Slider.value raises onValueChanged in Unity, so the screen reacts as if
            // the slider had been dragged.
            GameObject.Find("SliderJugadores").GetComponent<Slider>().value = jugadores;
            Usuario.clic("BtnJugar");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.juego, 10));
            Assert.True(Motor.ejecutarHasta(() => Jugadores.activos(jugadores), 300));
        }

        [Fact]
        public void LaPantallaMultijugadorArmaLaPartidaElegidaYLlevaALaCarrera()
        {
            using var entorno = new Entorno();
            abrirMultijugador();
            // Before anything is touched the slider starts at 2 players.
            Assert.Equal(2f, GameObject.Find("SliderJugadores").GetComponent<Slider>().value);
            // Picks track 2 and challenge 1, then sets variant 2 and difficulty 3 and clicks the
            // subtraction, gamepad and PC-player toggles.
            Usuario.clic("BtnPista-2");
            Usuario.clic("BtnDesafio-1");
            GameObject.Find("SliderVariante").GetComponent<Slider>().value = 2;
            GameObject.Find("SliderDificultad").GetComponent<Slider>().value = 3;
            Usuario.clic("ToggleResta");
            Usuario.clic("ToggleUtilizarGamepad");
            Usuario.clic("ToggleUtilizarJugadoresPC");
            // The chosen track button turns white while unchosen ones, such as BtnPista-0, stay
            // gray.
            Assert.Equal(Color.white, GameObject.Find("BtnPista-2").GetComponent<Image>().color);
            Assert.Equal(Color.gray, GameObject.Find("BtnPista-0").GetComponent<Image>().color);
            jugar(3);

            // d is read again after the second game, so the same instance is expected to carry the
            // new values.
            DatosPartida d = DatosPartida.instancia;
            // Track button 2 is expected to give track "R-003" and variant 2 the objects
            // "R-003-Obj-002".
            Assert.Equal((ETipoPartida.multijugador, 3, "R-003", "R-003-Obj-002"), (d.tipoPartida, d.cantidadJugadores, d.codigoPista, d.codigoObjetos));
            // Challenge 1 is expected to be time attack with laps as the objective; the difficulty
            // follows the slider value 3.
            Assert.Equal((EModoJuego.timeAttack, ETipoObjetivo.vueltas, 3), (d.modoJuego, d.tipoObjetivo, d.dificultad));
            // After the three toggle clicks, subtraction, gamepad and PC players read true while
            // sum reads false.
            Assert.Equal((false, true, true, true), (d.suma, d.resta, d.utilizarGamePad, d.utilizarJugadoresPC));
            Assert.Equal("R-003", d.prefabPista.name);
            // Player 3's question has the form "a - b", matching the subtraction-only setting.
            Assert.Matches("^[0-9]+ - [0-9]+$", Jugadores.pregunta(3));
            // With the gamepad option, the gamepad button set is the active one, which is the set
            // opcion reads.
            Assert.True(Jugadores.panel(3).Find("PanelPregunta/PanelBotones-GamePad").gameObject.activeSelf);
            // With 3 players, the fourth panel is inactive.
            Assert.False(Jugadores.panel(4).gameObject.activeSelf);
            Assert.True(Carrera.busquedas().getJugadoresPC().activeSelf);

            // de vuelta en la pantalla (aquí sin los interruptores opcionales de gamepad y PC), la pista y el desafío
            // de la partida quedan marcados y jugar sin tocarlos los repite
            Motor.registrarEscena(Escenas.seleccionNivelMulti, () =>
            {
                // This builder replaces the selection scene; after building it, both optional
                // toggle references are set to null so the screen runs without them.
                Ejemplo.EscenaSeleccionNivelMulti.construir();
                var datos = GameObject.Find("GUIDatosPartidaMultiplayer").GetComponent<GUIDatosPartidaMultiplayer>();
                datos.toggleUtilizarGamepad = datos.toggleUtilizarJugadoresPC = null;
            });
            Usuario.abrir(Escenas.seleccionNivelMulti);
            // Returning to the screen, both the previous track and challenge buttons show white.
            Assert.Equal((Color.white, Color.white), (GameObject.Find("BtnPista-2").GetComponent<Image>().color, GameObject.Find("BtnDesafio-1").GetComponent<Image>().color));
            Assert.Equal(Color.gray, GameObject.Find("BtnDesafio-0").GetComponent<Image>().color);
            jugar(2);
            // The second game with 2 players and no new choices repeats track R-003, time attack
            // and challenge 1; utilizarGamePad is expected to stay true because no toggle is left
            // to change it.
            Assert.Equal(("R-003", EModoJuego.timeAttack, 1, true), (d.codigoPista, d.modoJuego, d.indiceDesafio, d.utilizarGamePad));
            // Motor.errores gathers errors logged during the run; each test ends by requiring it
            // to be empty.
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void DosJugadoresCorrenEnPantallaDivididaCadaUnoConSusBotonesYTienenSuResultado()
        {
            using var entorno = new Entorno();
            abrirMultijugador();
            Usuario.clic("ToggleSuma");
            jugar(2);
            // With 2 players no third camera exists.
            Assert.Null(GameObject.Find("Camara-03"));

            // el jugador 1 contesta bien con el teclado y el 2 mal con su gamepad, hasta que terminan las 3 vueltas
            for (int n = 0; n < 6000 && Carrera.juego().getEstado() != EstadoJuego.FinNivel; n++)
            {
                // Answers go only every 25th frame and only while the race is Activo, leaving
                // frames between answers; the loop stops at FinNivel or after 6000 frames.
                if (n % 25 == 0 && Carrera.juego().getEstado() == EstadoJuego.Activo)
                {
                    // KeyCode.Alpha0 plus the option number gives the digit key: option 3 becomes
                    // Alpha3. Player 1 answers with the keyboard.
                    if (Jugadores.pregunta(1) != "") Motor.pulsarTecla(KeyCode.Alpha0 + Jugadores.opcion(1, true));
                    // Player 2 answers with gamepad buttons named "P2-Respuesta-0" plus the
                    // option, e.g. "P2-Respuesta-02", and always picks a wrong option.
                    if (Jugadores.pregunta(2) != "") Motor.pulsarBoton("P2-Respuesta-0" + Jugadores.opcion(2, false));
                }
                Motor.avanzarFrame();
            }
            // If the 6000 frames ran out before the end, the test fails here.
            Assert.Equal(EstadoJuego.FinNivel, Carrera.juego().getEstado());
            // Reads label lbl in player n's game-over panel, found at index n-1.
            Text resultado(int n, string lbl) => Carrera.busquedas().panelesGameOver[n - 1].transform.Find("PanelResultados/" + lbl).GetComponent<Text>();
            // Player 1, answering right, is expected to finish first and player 2 second.
            Assert.Equal(("1", "2"), (resultado(1, "LblPuesto").text, resultado(2, "LblPuesto").text));
            // Only the player without wrong answers gets the withoutErrors text.
            Assert.Equal(Carrera.textos.withoutErrors, resultado(1, "LblRespuestasIncorrectas").text);
            Assert.NotEqual(Carrera.textos.withoutErrors, resultado(2, "LblRespuestasIncorrectas").text);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void CadaJugadorTieneSuVistaYSuPanelSegunLaCantidadDeJugadores()
        {
            // Expected camera rects per player count, one row each for 1 to 4 players. Rect is (x,
            // y, width, height) in viewport units with y = 0 at the bottom; with 3 players the top
            // half is split and player 3 gets the bottom-left quarter.
            Rect[][] vistas =
            {
                new[] { new Rect(0, 0, 1, 1) },
                new[] { new Rect(0, 0, 0.5f, 1), new Rect(0.5f, 0, 0.5f, 1) },
                new[] { new Rect(0, 0.5f, 0.5f, 0.5f), new Rect(0.5f, 0.5f, 0.5f, 0.5f), new Rect(0, 0, 0.5f, 0.5f) },
                new[] { new Rect(0, 0.5f, 0.5f, 0.5f), new Rect(0.5f, 0.5f, 0.5f, 0.5f), new Rect(0, 0, 0.5f, 0.5f), new Rect(0.5f, 0, 0.5f, 0.5f) },
            };
            // The Entorno lives inside the loop, so each player count starts fresh and is disposed
            // before the next scene load.
            for (int cantidad = 1; cantidad <= 4; cantidad++)
            {
                using var entorno = new Entorno();
                // The returned DatosPartida gets cantidadJugadores overridden before the race
                // scene loads.
                Carrera.partida(ETipoPartida.multijugador, EModoJuego.carrera, ETipoObjetivo.ninguno, 0, 1, false, ETipoPregunta.suma).cantidadJugadores = cantidad;
                Motor.cargarEscena(Escenas.juego);
                Motor.ejecutar(1);
                for (int n = 1; n <= 4; n++)
                {
                    Assert.Equal(n <= cantidad, Carrera.busquedas().panelesJugador[n - 1].activeSelf);
                    Assert.Equal(n <= cantidad, Carrera.busquedas().panelesGameOver[n - 1].activeSelf);
                    // Only the divider panel for the current count exists; with 3 players that is
                    // "PanelDivisiones-3".
                    Assert.Equal(n == cantidad, GameObject.Find("PanelDivisiones-" + n) != null);
                    if (n > cantidad) continue;
                    Rect vista = vistas[cantidad - 1][n - 1];
                    // Anchors follow the rect: min (x, y) and max (x + width, y + height); player
                    // 2 of 2 gives (0.5, 0) to (1, 1).
                    var anclas = (new Vector2(vista.x, vista.y), new Vector2(vista.x + vista.width, vista.y + vista.height));
                    Assert.Equal(vista, GameObject.Find("Camara-0" + n).GetComponent<Camera>().rect);
                    var rt = (RectTransform)Jugadores.panel(n);
                    // The player panel and the game-over panel both match the anchors of that
                    // player's camera.
                    Assert.Equal(anclas, (rt.anchorMin, rt.anchorMax));
                    rt = (RectTransform)Carrera.busquedas().panelesGameOver[n - 1].transform;
                    Assert.Equal(anclas, (rt.anchorMin, rt.anchorMax));
                }
                Assert.Empty(Motor.errores);
            }
        }

        [Fact]
        public void LosBotonesYEjesDeCadaJugadorSoloMuevenYContestanPorEseJugador()
        {
            using var entorno = new Entorno();
            Carrera.partida(ETipoPartida.multijugador, EModoJuego.carrera, ETipoObjetivo.ninguno, 0, 1, false, ETipoPregunta.suma).cantidadJugadores = 4;
            Motor.cargarEscena(Escenas.juego);
            // All four players must have a question before any input is sent.
            Assert.True(Motor.ejecutarHasta(() => Jugadores.activos(4), 300));
            // Size 5 lets the player number 1 to 4 be the index; element 0 is unused.
            int[] carriles = new int[5];
            for (int m = 1; m <= 4; m++) carriles[m] = Jugadores.carril(m).getIndiceCarrilActual();
            // Each player in turn presses the right answer button and holds the horizontal axis at
            // -1 for one frame only, then the axis goes back to 0 and 20 steps run so the effects
            // settle.
            for (int n = 1; n <= 4; n++)
            {
                Motor.pulsarBoton("P" + n + "-Respuesta-0" + Jugadores.opcion(n, true));
                Motor.fijarEje("P" + n + "-Horizontal", -1);
                Motor.avanzarFrame();
                Motor.fijarEje("P" + n + "-Horizontal", 0);
                Motor.ejecutar(20);
                for (int m = 1; m <= 4; m++)
                {
                    // After player n's turn, players 1 to n have each answered right once (0.1 on
                    // the neurometer, compared to 3 decimals); later players stay at 0.
                    Assert.Equal(m <= n ? 0.1f : 0f, Jugadores.neurometro(m), 3);
                    // The -1 axis lowers the lane index by one, and only for players who have
                    // already had their turn.
                    Assert.Equal(carriles[m] - (m <= n ? 1 : 0), Jugadores.carril(m).getIndiceCarrilActual());
                }
            }
            Assert.Empty(Motor.errores);
        }
    }
}
