// Los modos y objetivos de la carrera: time attack con su reloj, el modo infinito, las monedas doradas y azules y el
// duelo blanco y negro.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Covers time attack with its clock, the endless mode started from the title, coin objectives
    /// and the black-and-white duel.
    /// </summary>
    public class ModosPruebas
    {
        /// <summary>
        /// Reads the number after the first colon, for example "Time left: 28" gives " 28", which
        /// int.Parse accepts with its leading space and turns into 28.
        /// </summary>
        static int segundos(Text reloj) => int.Parse(reloj.text.Substring(reloj.text.IndexOf(':') + 1));

        /// <summary>
        /// The lap label ends in " done/total", for example " 0/1".
        /// </summary>
        static string vueltas() => Carrera.texto("PanelIndicadores/TxtNumeroVuelta").text;

        [Fact]
        public void TimeAttackElRelojSubeConAciertosYVueltasBajaConErroresYAlAcabarSeGanaPorVueltas()
        {
            using var entorno = new Entorno();
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.timeAttack, ETipoObjetivo.vueltas, 1, 3, false, ETipoPregunta.suma);
            Carrera.iniciar();
            Text reloj = Carrera.texto("PanelIndicadores/TxtTiempoRestante");
            Assert.Equal(Carrera.textos.timeLeft + ": 30", reloj.text);
            Carrera.contestar(true);
            // Worked numbers: the clock starts at 30, a right answer adds 1 to reach 31, and a
            // wrong one takes off 3 to reach 28.
            Assert.Equal(31, segundos(reloj));
            Carrera.contestar(false);
            Assert.Equal(28, segundos(reloj));

            int antes = 0;
            // The clock is sampled on every frame while the label still reads 0/1, so antes holds
            // its value just before the lap completes.
            Assert.True(Carrera.correrContestando(true, () => { if (vueltas().EndsWith(" 0/1")) antes = segundos(reloj); return vueltas().EndsWith(" 1/1"); }, 1500));
            // Completing the lap must leave at least 2 seconds more than that last sample.
            Assert.True(segundos(reloj) >= antes + 2);

            // Only wrong answers from here on, so the clock runs out and the level ends.
            Assert.True(Carrera.correrContestando(false, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 2000));
            Assert.Equal(Carrera.textos.timeLeft + ": 0", reloj.text);
            Assert.Equal(Carrera.textos.levelCleared, Carrera.texto("PanelPreparacionFin/LblPreparacionFin").text);
            string puntos = Carrera.texto("PanelIndicadores/TxtPuntuacion").text;
            // The score must exceed 100 and match the one shown on the results panel.
            Assert.True(int.Parse(puntos) > 100);
            Assert.Equal(puntos, Carrera.resultado("PanelResultados/LblPuntuacionValor").text);
            Assert.Equal(1, AdministradorDatos.instancia.getDatosNiveles()[0].dificultad);
            Assert.Empty(Motor.errores);
        }

        // Una corrida del modo infinito desde el título (BtnTimeAttack y BtnJugar en la selección de color) en la que el
        // jugador contesta mal cada tantos cuadros: cada error baja el reloj, así que más seguidos dan menos puntos.
        static int corridaInfinita(int cadaCuadros)
        {
            Usuario.abrir(Escenas.titulo);
            Usuario.clic("BtnTimeAttack");
            Usuario.clic("BtnJugar");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.juego, 100));
            Carrera.esperarPregunta();
            // Endless mode runs with the PC racers switched off.
            Assert.False(Carrera.busquedas().getJugadoresPC().activeSelf);
            // Wrong answers come every cadaCuadros frames; a smaller number means more errors and
            // less time.
            Assert.True(Carrera.correrContestando(false, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 3000, cadaCuadros));
            string puntos = Carrera.texto("PanelIndicadores/TxtPuntuacion").text;
            Assert.Equal(puntos, Carrera.resultado("PanelResultados/LblPuntuacionValor").text);
            return int.Parse(puntos);
        }

        [Fact]
        public void ElModoInfinitoCorreSinPCHastaQueSeAcabaElTiempoYGuardaLaMejorPuntuacion()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            string mejor() => Carrera.resultado("PanelResultados/LblMejorPuntuacionTiempo").text;
            int primera = corridaInfinita(25);
            Assert.True(primera > 0);
            Assert.Equal(Carrera.textos.bestScore + ": " + primera, mejor());
            // Ten frames between errors costs more time than 25, so the score drops and the best
            // score must stay the same.
            Assert.True(corridaInfinita(10) < primera);
            Assert.Equal(Carrera.textos.bestScore + ": " + primera, mejor());
            int mayor = corridaInfinita(50);
            // Fifty frames between errors beats the first run and becomes the shown and saved best
            // score.
            Assert.True(mayor > primera);
            Assert.Equal(Carrera.textos.bestScore + ": " + mayor, mejor());
            Assert.Equal(mayor, AdministradorDatos.instancia.getDatosModoInfinito());
            Assert.Empty(Motor.errores);
        }

        // Una carrera de una vuelta sin PC (siempre primer lugar) en la que el jugador recoge monedas antes de llegar.
        static string carreraConMonedas(ETipoObjetivo objetivo, int necesarias, int recogidas)
        {
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, objetivo, necesarias, 1, false, ETipoPregunta.suma);
            Carrera.iniciar();
            // The collider sits on the Competidor under the player object, and it is what a coin
            // trigger receives.
            Collider jugador = Carrera.jugador().GetComponentInChildren<Competidor>().GetComponent<Collider>();
            MonoBehaviour[] monedas = objetivo == ETipoObjetivo.monedasAzules ? Object.FindObjectsOfType<MonedaAzul>() : Object.FindObjectsOfType<Moneda>();
            // Sending OnTriggerEnter counts a pickup without the player having to reach the coin.
            for (int i = 0; i < recogidas; i++) monedas[i].SendMessage("OnTriggerEnter", jugador);
            Assert.True(Carrera.correrContestando(true, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 2000));
            return Carrera.texto("PanelPreparacionFin/LblPreparacionFin").text;
        }

        [Fact]
        public void ConMonedasDoradasFaltaAlcanzarElObjetivoYConLasAzulesSeGana()
        {
            using (var entorno = new Entorno())
            {
                string resultado = carreraConMonedas(ETipoObjetivo.monedasDoradas, 2, 1);
                // Two gold coins are needed and only one is collected, so the level is failed
                // while the counter still shows 1.
                Assert.Equal(Carrera.textos.levelFailed, resultado);
                Assert.Equal("x 1", Carrera.texto("PanelIndicadores/PanelMonedas/TxtMonedas").text);
            }
            using (var entorno = new Entorno())
            {
                string resultado = carreraConMonedas(ETipoObjetivo.monedasAzules, 1, 1);
                Assert.Equal(Carrera.textos.levelCleared, resultado);
                // One blue coin is enough to clear the level; the counter shows it out of the 8 on
                // the track.
                Assert.Equal("x 1/8", Carrera.texto("PanelIndicadores/PanelMonedasAzules/TxtMonedas").text);
                Assert.Empty(Motor.errores);
            }
        }

        [Fact]
        public void EnElDueloCorrenSoloDosPCQueDejanObstaculosYGanaElPrimero()
        {
            using var entorno = new Entorno();
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.dueloBlancoNegro, 1, 1, true, ETipoPregunta.suma);
            Carrera.iniciar();
            Transform pcs = Carrera.busquedas().getJugadoresPC().transform;
            // Of the five PC racers only PC-1 and PC-5 are active in a duel.
            for (int i = 1; i <= 5; i++) Assert.Equal(i == 1 || i == 5, pcs.Find("PC-" + i).gameObject.activeSelf);
            Assert.True(Carrera.correrContestando(true, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 2000));
            // The PCs leave obstacles behind, so at least two remain in the container when the
            // race ends.
            Assert.True(Carrera.busquedas().getContenedorObstaculos().transform.childCount >= 2);
            Assert.Equal(Carrera.textos.levelCleared, Carrera.texto("PanelPreparacionFin/LblPreparacionFin").text);
            Assert.Empty(Motor.errores);
        }
    }
}
