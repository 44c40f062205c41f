// La carrera de un jugador, de la cuenta regresiva al resultado, y lo que sigue después: el nivel guardado, el siguiente
// desafío habilitado, la pausa y el menú de victoria o derrota.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    // Lo común de las pruebas de carrera: fijar DatosPartida como lo hacen las pantallas previas, abrir la escena juego
    // del arranque y contestar con las teclas 1 a 4 como el jugador.
    static class Carrera
    {
        /// <summary>
        /// Returns the shared game data and creates it only once. With no instance yet, it
        /// registers and loads a scene named previa that builds the persistent objects and the
        /// searches, as the earlier screens would. Later calls in the same test reuse that
        /// instance.
        /// </summary>
        public static DatosPartida datos()
        {
            if (DatosPartida.instancia == null)
            {
                Motor.registrarEscena("previa", () => { Ejemplo.Construir.persistentes(); Ejemplo.Construir.busquedas(); });
                Motor.cargarEscena("previa");
            }
            return DatosPartida.instancia;
        }

        // Una partida: lo que pone AdministradorNiveles.actualizarDatosPartida y las pistas que carga GUISeleccionColor.
        public static DatosPartida partida(ETipoPartida tipo, EModoJuego modo, ETipoObjetivo objetivo, int valorObjetivo, int vueltas, bool pcs, params ETipoPregunta[] operaciones)
        {
            DatosPartida d = datos();
            d.tipoPartida = tipo; d.modoJuego = modo; d.tipoObjetivo = objetivo; d.objetivo = valorObjetivo;
            d.totalVueltas = vueltas; d.utilizarJugadoresPC = pcs; d.cantidadJugadores = 1; d.dificultad = 1;
            // Only progressive games get a level code; the others get an empty one.
            d.codigoEvento = string.Empty; d.codigoNivel = tipo == ETipoPartida.progresivo ? "S-001" : string.Empty;
            // An operation is on only when it is listed, so passing just suma leaves resta,
            // multiplicacion and division off.
            d.suma = Array.IndexOf(operaciones, ETipoPregunta.suma) >= 0;
            d.resta = Array.IndexOf(operaciones, ETipoPregunta.resta) >= 0;
            d.multiplicacion = Array.IndexOf(operaciones, ETipoPregunta.multiplicacion) >= 0;
            d.division = Array.IndexOf(operaciones, ETipoPregunta.division) >= 0;
            d.incrementarDificultadSegunTiempo = true; d.segundosIncrementoDificultad = 9;
            d.listaCodigosDificultad = new List<string>();
            d.codigoPista = "R-001"; d.codigoObjetos = "R-001-Obj-001";
            // The as cast leaves the prefab null when the resource is missing or isn't a
            // GameObject.
            d.prefabPista = Resources.Load("Ambientes/Mobile/R-001") as GameObject;
            d.prefabObjetos = Resources.Load("Ambientes/Mobile/R-001-Obj-001") as GameObject;
            return d;
        }

        // Abre la carrera y corre la cuenta regresiva hasta la primera pregunta.
        public static void iniciar()
        {
            Motor.cargarEscena(Escenas.juego);
            esperarPregunta();
        }

        /// <summary>
        /// Gives the countdown up to 300 frames to reach the active state with a non-empty
        /// question. If that doesn't happen, the assertion stops the test.
        /// </summary>
        public static void esperarPregunta() =>
            Assert.True(Motor.ejecutarHasta(() => juego().getEstado() == EstadoJuego.Activo && pregunta() != "", 300));

        public static EstructLenguaje textos => AdministradorStrings.instancia.estructLenguaje;
        public static Juego juego() => GameObject.Find("Juego").GetComponent<Juego>();
        public static AdministradorBusquedas busquedas() => GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        public static GameObject jugador() => busquedas().getGrupoJugadorH1().transform.Find("Jugador-01").gameObject;
        public static Text texto(string ruta) => busquedas().getPanelJugador1().transform.Find(ruta).GetComponent<Text>();
        public static Text resultado(string ruta) => busquedas().getPanelGameOver1().transform.Find(ruta).GetComponent<Text>();
        public static string pregunta() => texto("PanelPregunta/PanelTextoPregunta/LblPregunta").text;
        /// <summary>
        /// The option label must hold a plain integer, or int.Parse throws.
        /// </summary>
        public static int opcion(int i) => int.Parse(texto("PanelPregunta/PanelBotones-Mobile/BtnRespuesta-0" + i + "/LblRespuesta-0" + i).text);

        // Contesta la pregunta con la tecla de la opción correcta o de una incorrecta y deja pasar un cuadro.
        public static void contestar(bool bien)
        {
            // The right answer comes from evaluating the question text itself, so "7 + 5" gives
            // 12. The cast drops any fraction.
            int correcta = (int)InfixExpressionCalculator.EvaluateInfix(pregunta());
            for (int i = 1; i <= 4; i++)
                if ((opcion(i) == correcta) == bien) { Motor.pulsarTecla(KeyCode.Alpha0 + i); break; }
            Motor.avanzarFrame();
        }

        // Corre la carrera contestando cada medio segundo (o cada tantos cuadros) hasta que la condición se cumple.
        public static bool correrContestando(bool bien, Func<bool> hasta, int maxFrames, int cadaCuadros = 25)
        {
            // Each turn of the loop moves exactly one frame, because contestar advances one frame
            // itself. It answers only on every cadaCuadros-th turn, while the race is active and
            // the question panel shows; with 25, that is turns 0, 25, 50 and so on. hasta is
            // checked before each frame and once more after the last.
            for (int n = 0; n < maxFrames; n++)
            {
                if (hasta()) return true;
                if (n % cadaCuadros == 0 && juego().getEstado() == EstadoJuego.Activo && busquedas().getPanelJugador1().transform.Find("PanelPregunta").gameObject.activeInHierarchy) contestar(bien);
                else Motor.avanzarFrame();
            }
            return hasta();
        }
    }

    public class CarreraPruebas
    {
        [Fact]
        public void CarreraGanadaDesdeLaSeleccionDeNivelGuardaElNivelYElSiguienteArranqueHabilitaElDesafioQueSigue()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            Usuario.abrir(Escenas.seleccionNivel);
            // No challenge is open before a level is cleared, and the same button must be open
            // after the restart at the end.
            Assert.False(Usuario.habilitado("BtnDesafio-1"));
            Usuario.clic("BtnJugar");
            // BtnJugar on level selection must reach character selection within 10 frames. One
            // more frame passes before that scene's own BtnJugar is pressed.
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionPersonaje, 10));
            Motor.ejecutar(1);
            Usuario.clic("BtnJugar");
            Carrera.esperarPregunta();

            // Answering right every time must reach the end-of-level preparation within 4000
            // frames.
            Assert.True(Carrera.correrContestando(true, () => Carrera.juego().getEstado() == EstadoJuego.PreparacionFinNivel, 4000));
            Motor.ejecutar(150);   // el ganador celebra girando varias vueltas
            // The winner's spin is checked through an iTween on its Carril child.
            Assert.NotNull(Carrera.jugador().transform.Find("Carril").GetComponent<iTween>());
            Assert.True(Motor.ejecutarHasta(() => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 300));
            Assert.Equal(Carrera.textos.levelCleared, Carrera.texto("PanelPreparacionFin/LblPreparacionFin").text);
            Assert.Equal("1", Carrera.resultado("PanelResultados/LblPuesto").text);
            Assert.Equal(Carrera.textos.withoutErrors, Carrera.resultado("PanelResultados/LblRespuestasIncorrectas").text);
            // Time reads as two digits, an apostrophe, two digits, two apostrophes and two digits,
            // as in 01'23''45.
            Assert.Matches(@"^\d\d'\d\d''\d\d$", Carrera.resultado("PanelResultados/LblTiempo").text);
            Assert.StartsWith(Carrera.textos.bestTime + ": ", Carrera.resultado("PanelResultados/LblMejorPuntuacionTiempo").text);
            // The cleared level is saved under the code S-001.
            Assert.Equal("S-001", AdministradorDatos.instancia.getDatosNiveles()[0].codigo);
            // un segundo aviso de fin del mismo jugador no vuelve a cerrar el nivel ni suma otra vez sus aciertos
            int sumas = OperacionesDatos.getDatos().totalSumas;
            Carrera.juego().notificarFinJugador(1);
            Assert.Equal((EstadoJuego.FinNivel, sumas), (Carrera.juego().getEstado(), OperacionesDatos.getDatos().totalSumas));
            Assert.Empty(Motor.errores);
            Motor.clic(GameObject.Find("BtnMenu"));
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionNivel, 10));

            // The unlocked challenge is checked only after rearrancar, on a fresh level selection.
            entorno.rearrancar();
            Usuario.abrir(Escenas.seleccionNivel);
            Assert.True(Usuario.habilitado("BtnDesafio-1"));
        }

        [Fact]
        public void RespuestasIncorrectasFrenanQuedanEnLasSolucionesYLaCarreraSePierde()
        {
            using var entorno = new Entorno();
            // A one-lap progressive race against PCs with a position goal of 1 that asks only
            // sums.
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 1, true, ETipoPregunta.suma);
            Carrera.iniciar();
            string pregunta = Carrera.pregunta();
            int correcta = (int)InfixExpressionCalculator.EvaluateInfix(pregunta);
            // A wrong answer must start the player's delay particles. It must also put the
            // question with its result first in the solutions text, as in "3 + 4 = 7" followed by
            // a new line.
            Carrera.contestar(false);
            Assert.True(Carrera.jugador().GetComponent<MovimientoRuta>().particulasRetraso.isPlaying);
            Assert.StartsWith(pregunta + " = " + correcta + Environment.NewLine, Carrera.resultado("PanelRespuestasIncorrectas/PanelSoluciones/LblSolucionesAEquivocaciones").text);

            // Answering wrong every time must end the level within 4000 frames as a failure: the
            // player is not first and no level is saved.
            Assert.True(Carrera.correrContestando(false, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 4000));
            Assert.Equal(Carrera.textos.levelFailed, Carrera.texto("PanelPreparacionFin/LblPreparacionFin").text);
            Assert.NotEqual("1", Carrera.resultado("PanelResultados/LblPuesto").text);
            Assert.Empty(AdministradorDatos.instancia.getDatosNiveles());
            // Solutions opens the wrong-answers panel, and restart takes the race back to
            // preparation after one frame.
            Motor.clic(GameObject.Find("BtnSoluciones"));
            Assert.True(GameObject.Find("PanelRespuestasIncorrectas").activeInHierarchy);
            Motor.clic(GameObject.Find("BtnReiniciar"));
            Motor.avanzarFrame();
            Assert.Equal(EstadoJuego.Preparacion, Carrera.juego().getEstado());
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void LaPausaTieneTresUsosReiniciaSaleYGuardaElTipoDeControl()
        {
            using var entorno = new Entorno();
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 1, true, ETipoPregunta.suma);
            Carrera.iniciar();
            // Pausing sets the time scale to 0 and shows 2 pauses left after the first one.
            Motor.clic(GameObject.Find("BtnPausa"));
            Assert.Equal(EstadoJuego.EnPausa, Carrera.juego().getEstado());
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("( 2 )  " + Carrera.textos.pausesLeft, GameObject.Find("LblPausasRestantes").GetComponent<Text>().text);
            // Picking the two-hand control and then retrying must store tipoControl 1 and bring
            // the time scale back to 1.
            Motor.clic(GameObject.Find("BtnControl2Manos"));
            Motor.clic(GameObject.Find("BtnReintentar"));
            Motor.avanzarFrame();
            Assert.Equal(1, AdministradorDatos.instancia.getDatos().tipoControl);
            Assert.Equal(1f, Time.timeScale);

            Carrera.esperarPregunta();
            // Three pauses, each one after the first resumed with BtnContinuar, bring the count to
            // 0 left.
            for (int i = 0; i < 3; i++)
            {
                if (i > 0) Motor.clic(GameObject.Find("BtnContinuar"));
                Motor.clic(GameObject.Find("BtnPausa"));
            }
            Assert.Equal("( 0 )  " + Carrera.textos.pausesLeft, GameObject.Find("LblPausasRestantes").GetComponent<Text>().text);
            GUIPausa pausa = GameObject.Find("GUIPausa").GetComponent<GUIPausa>();
            // With no pauses left, the pause button takes the disabled color.
            Assert.Equal(pausa.colorBtnDeshabilitado, pausa.btnPausa.GetComponent<Image>().color);
            // Exit from the pause leads back to level selection within 10 frames.
            Motor.clic(GameObject.Find("BtnSalir"));
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionNivel, 10));
            Assert.Empty(Motor.errores);
        }
    }
}
