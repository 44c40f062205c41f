// El tutorial de la primera configuración: sus activadores muestran los avisos y encienden y apagan las preguntas
// cuando el corredor humano pasa por ellos (aquí la prueba les envía el mensaje del activador).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    public class TutorialPruebas
    {
        /// <summary>
        /// The trigger message is sent directly instead of moving the runner. A trigger that has
        /// already fired can no longer be found, so passing by the same notice twice would fail on
        /// a null.
        /// </summary>
        static void pasarPor(ETipoTriggerTutorial aviso, Collider corredor) =>
            GameObject.Find("TriggerTutorial-" + aviso).SendMessage("OnTriggerEnter", corredor);

        [Fact]
        public void ElTutorialMuestraSusAvisosEnciendeYApagaLasPreguntasYContinuarVuelveAlTitulo()
        {
            using var entorno = new Entorno();
            // la partida que arma GUIConfiguracion al guardar el primer perfil: ControlTutorial con la pista R-001 y los
            // objetos del tutorial, R-001-Obj-000
            Usuario.perfil("ANA");
            Carrera.datos();
            ControlTutorial tutorial = new GameObject("ControlTutorial").AddComponent<ControlTutorial>();
            tutorial.prefabPista = Resources.Load("Ambientes/Mobile/R-001") as GameObject;
            tutorial.prefabTutorial = Resources.Load("Ambientes/Mobile/R-001-Obj-000") as GameObject;
            tutorial.configurarTutorial();
            Motor.cargarEscena(Escenas.juego);
            Assert.True(Motor.ejecutarHasta(() => Carrera.juego().getEstado() == EstadoJuego.Tutorial, 300));
            // No question is shown before the habilitarPreguntas trigger.
            Assert.Equal("", Carrera.pregunta());

            // el aviso sale cuando el corredor pasa por su activador, que se apaga, y se va a los 4 segundos
            Collider humano = Carrera.jugador().GetComponentInChildren<Competidor>().GetComponent<Collider>();
            Text dialogo = Carrera.busquedas().getPanelDialogo().GetComponent<Dialogo>().lblMensaje;
            pasarPor(ETipoTriggerTutorial.dialogoIzqDer, humano);
            Assert.Equal(Carrera.textos.swipeLeftRight, dialogo.text);
            Assert.True(dialogo.gameObject.activeInHierarchy);
            Assert.Null(GameObject.Find("TriggerTutorial-dialogoIzqDer"));
            // This frame count has to reach past the 4 seconds.
            Motor.ejecutar(201);
            Assert.False(dialogo.gameObject.activeInHierarchy);

            pasarPor(ETipoTriggerTutorial.habilitarPreguntas, humano);
            Assert.True(Motor.ejecutarHasta(() => Carrera.pregunta() != "", 10));
            Assert.Equal(EstadoJuego.Activo, Carrera.juego().getEstado());
            pasarPor(ETipoTriggerTutorial.deshabilitarPreguntas, humano);
            // Turning questions off returns the state to Tutorial in the same frame.
            Assert.Equal(EstadoJuego.Tutorial, Carrera.juego().getEstado());

            Assert.True(Motor.ejecutarHasta(() => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 6000));
            // One frame so the end-of-level buttons exist. The tutorial offers BtnSiguiente only,
            // with no BtnMenu.
            Motor.ejecutar(1);
            Assert.Null(GameObject.Find("BtnMenu"));
            Usuario.clic("BtnSiguiente");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.titulo, 30));
            Assert.Empty(Motor.errores);
        }
    }
}
