// Las preguntas de la carrera: su generación y revisión por operación, los niveles de dificultad y el neurómetro.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    public class PreguntasPruebas
    {
        [Fact]
        public void CadaOperacionTraeCuatroOpcionesDistintasConUnaSolaCorrectaYEnteraYSeCuentanLosAciertos()
        {
            using var entorno = new Entorno();
            // A progressive game with all four operations, so one run covers them all.
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 3, false,
                ETipoPregunta.suma, ETipoPregunta.resta, ETipoPregunta.multiplicacion, ETipoPregunta.division);
            Carrera.iniciar();
            var vistos = new HashSet<string>();
            // 60 questions in a row, each checked and then answered correctly.
            for (int n = 0; n < 60; n++)
            {
                string pregunta = Carrera.pregunta();
                decimal valor = InfixExpressionCalculator.EvaluateInfix(pregunta);
                // Truncate equal to the value rejects fractional results such as an uneven
                // division; negatives are rejected too.
                Assert.Equal(decimal.Truncate(valor), valor);
                Assert.True(valor >= 0, pregunta);
                var opciones = new HashSet<int>();
                for (int i = 1; i <= 4; i++) opciones.Add(Carrera.opcion(i));
                // A set of 4 means the four options have no duplicates, and one of them is the
                // correct value.
                Assert.Equal(4, opciones.Count);
                Assert.Contains((int)valor, opciones);
                // Element 1 after splitting on spaces is the operator: "12 / 4" gives "/".
                vistos.Add(pregunta.Split(' ')[1]);
                Carrera.contestar(true);
            }
            Assert.Equal(new HashSet<string> { "+", "-", "*", "/" }, vistos);
            // After 60 correct answers, both the results text and the slider's maximum show 60.
            Assert.Equal(Carrera.textos.wellDone + " 60 " + Carrera.textos.correctAnswers, Carrera.resultado("PanelResultados/LblRespuestasCorrectas").text);
            Assert.Equal(60, Carrera.busquedas().getPanelGameOver1().transform.Find("PanelResultados/SliderSumas").GetComponent<Slider>().maxValue);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void LosNivelesDeDificultadSeFiltranPorLaListaDeLaPartidaYSuben()
        {
            using var entorno = new Entorno();
            DatosPartida datos = Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 3, false, ETipoPregunta.suma);
            // The list limits levels to its codes: two sum codes give max index 1, asking for
            // index 7 returns the last one, "S-O3-003", and division, without codes, keeps all
            // four (max index 3).
            datos.listaCodigosDificultad = new List<string> { "S-O2-001", "S-O3-003", "R-O2-002" };
            // The difficulty rises every second.
            datos.segundosIncrementoDificultad = 1;
            Carrera.iniciar();
            var niveles = Carrera.busquedas().getAdministradorNivelesPreguntas().GetComponent<AdministradorNivelesPreguntas>();
            Assert.Equal(1, niveles.getMaxIndiceNivelDificultad(ETipoPregunta.suma));
            Assert.Equal("S-O3-003", niveles.getNivelDificultad(ETipoPregunta.suma, 7).codigo);
            Assert.Equal("R-O2-002", niveles.getNivelDificultad(ETipoPregunta.resta, 0).codigo);
            Assert.Equal(3, niveles.getMaxIndiceNivelDificultad(ETipoPregunta.division));   // sin códigos de división: todos
            // Splitting on '+' into 2 parts means the first question adds two numbers.
            Assert.Equal(2, Carrera.pregunta().Split('+').Length);

            Motor.ejecutar(100);   // la dificultad sube cada segundo: preguntas de 3 operandos
            bool tres = false;
            // Up to 10 right answers, stopping at the first question with three addends.
            for (int n = 0; n < 10 && !tres; n++) { Carrera.contestar(true); tres = Carrera.pregunta().Split('+').Length == 3; }
            Assert.True(tres);
        }

        [Fact]
        public void LosAciertosSeguidosLlenanElNeurometroYLlenoDaElNeuroTurbo()
        {
            using var entorno = new Entorno();
            // With maxMedidaNeurometro 3, three right answers in a row fill the meter.
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 3, false, ETipoPregunta.suma).maxMedidaNeurometro = 3;
            Carrera.iniciar();
            Transform panel = Carrera.busquedas().getPanelJugador1().transform.Find("PanelIndicadores/PanelNeurometro-01");
            Slider medida = panel.Find("SliderNeurometro").GetComponent<Slider>();
            Button turbo = panel.Find("BtnNeuroTurbo").GetComponent<Button>();
            Carrera.contestar(true);
            Carrera.contestar(false);
            // A wrong answer sets the meter back to 0, so the earlier right answer does not count.
            Assert.Equal(0f, medida.value);
            for (int i = 0; i < 3; i++) Carrera.contestar(true);
            Assert.Equal(1f, medida.value);
            Assert.True(turbo.interactable);

            // Using the turbo plays its particles, disables the button and empties the meter.
            Motor.clic(turbo.gameObject);
            Assert.True(Carrera.jugador().GetComponent<MovimientoRuta>().particulasNeuroTurbo.isPlaying);
            Assert.False(turbo.interactable);
            Assert.Equal(0f, medida.value);
            Assert.Empty(Motor.errores);
        }
    }
}
