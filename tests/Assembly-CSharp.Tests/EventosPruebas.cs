/*
 * Exercises the event screens reached from the title: the public sponsored list, events whose play
 * button first asks for registration, and private events found by PIN. abrirEventos must run
 * before any list entry is clicked. clic and esperar poll frames until an object exists, because
 * entries appear only after the event data arrives. Registrations and installations are read back
 * from the shared stub server, and the last test restarts on the same saved data to check the
 * remembered PIN.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    // Eventos patrocinados, eventos privados por PIN e inscripción, con los eventos de stubs/ServidorJuego/eventos.json.
    public class EventosPruebas
    {
        /// <summary>
        /// One server instance is shared by every test. Checks therefore look up this test's own
        /// installation id or event code rather than totals.
        /// </summary>
        static ServidorJuego servidor => ServidorJuego.getCompartido();

        // Del título, cuyo botón de eventos se habilita cuando el servidor entrega eventos.
        internal static void abrirEventos()
        {
            Motor.cargarEscena(Escenas.titulo);
            // The title enables the events button only once events have arrived, so the click
            // waits for that.
            Assert.True(Motor.ejecutarHasta(() => GameObject.Find("BtnEventos").GetComponent<Button>().interactable, 100));
            Motor.clic(GameObject.Find("BtnEventos"));
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionEvento, 100));
            // One more frame after the scene change, so the list screen has started before its
            // objects are searched for.
            Motor.ejecutar(1);
        }

        static string texto(string objeto) => GameObject.Find(objeto).GetComponent<Text>().text;

        /// <summary>
        /// Fails with the object's name if it does not exist within 300 frames.
        /// </summary>
        static void esperar(string objeto) => Assert.True(Motor.ejecutarHasta(() => GameObject.Find(objeto) != null, 300), objeto);

        internal static void clic(string objeto)
        {
            // List entries may not exist yet when a screen opens, so the click waits for them
            // first.
            esperar(objeto);
            Motor.clic(GameObject.Find(objeto));
        }

        [Fact]
        public void ListaPublicaMuestraLosEventosCuentaElTiempoAbreLaInformacionYJugarCopiaElEvento()
        {
            using var e = new Entorno();
            abrirEventos();
            esperar("BtnJugarPublico-0");
            Assert.Equal("City Math Cup", texto("LblNombrePublico-0"));
            Assert.Equal("El Saber Bookshop", texto("LblPatrocinadorPublico-0"));
            // The banner image must have loaded into the sprite at its full width of 1024.
            Assert.Equal(1024, GameObject.Find("ImgBannerPublico-0").GetComponent<Image>().sprite.texture.width);
            Assert.StartsWith("3 ", texto("LblTiempoPublico-1"));
            // The third event is filtered out because this profile does not play in Spanish.
            Assert.Null(GameObject.Find("EventoPublico-2")); // EV-003 es solo para quien juega en español

            TimeSpan antes = TimeSpan.Parse(texto("LblTiempoPublico-0"));
            Motor.ejecutar(100);
            // The countdown is read twice: 100 frames must take between 1 and 3 seconds off the
            // remaining time.
            Assert.InRange((antes - TimeSpan.Parse(texto("LblTiempoPublico-0"))).TotalSeconds, 1, 3);

            var urls = new StringWriter();
            TextWriter salida = Application.salidaUrl;
            // OpenURL output is redirected into a buffer, and the writer is restored before
            // asserting, so later tests print to the usual output.
            Application.salidaUrl = urls;
            clic("BtnInfoPublico-0");
            Motor.ejecutar(30);
            Application.salidaUrl = salida;
            Assert.Contains("[OpenURL] https://eventos.example/city-math-cup", urls.ToString());

            clic("BtnJugarPublico-0");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionPersonaje, 100));
            Assert.Equal("EV-001", DatosPartida.instancia.codigoEvento);
            Assert.Equal("R-001", DatosPartida.instancia.codigoPista);
            Assert.Equal("R-001-Obj-001", DatosPartida.instancia.codigoObjetos);
            // Playing copies the event's codes into DatosPartida for the race that follows.
            Assert.Equal(new[] { "S-O2-001", "R-O2-001" }, DatosPartida.instancia.listaCodigosDificultad);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void EventoConInscripcionPideSoloSusDatosPrellenadosLosGuardaYEnviaYLuegoYaNoLosPide()
        {
            using var e = new Entorno();
            EstructDatosApp perfil = OperacionesDatos.getDatos();
            perfil.iNombre = "ANA";
            perfil.iGrado = "5";
            // Name and grade are saved ahead of time, so the form can show them pre-filled.
            OperacionesDatos.setDatos(perfil);
            abrirEventos();
            clic("BtnJugarPublico-1");
            esperar("PanelInscripcion");

            string[] pedidos = { "PanelNombre", "PanelApellido", "PanelEdad", "PanelEstablecimiento", "PanelInformacionContacto", "PanelCorreo" };
            // Exactly the six requested panels must exist and every other one must be absent. The
            // grade panel stays hidden even though a grade is saved, because this event does not
            // ask for it.
            foreach (string panel in new[] { "PanelGenero", "PanelGrado", "PanelSeccion", "PanelCarnet", "PanelClave", "PanelTelefono", "PanelEstado", "PanelDepartamento" }.Concat(pedidos))
                Assert.True(pedidos.Contains(panel) == (GameObject.Find(panel) != null), panel);
            Assert.Equal("ANA", GameObject.Find("InputNombre").GetComponent<InputField>().text);
            GameObject.Find("InputApellido").GetComponent<InputField>().text = "LOPEZ";
            GameObject.Find("InputCorreo").GetComponent<InputField>().text = "ana@correo.example";
            clic("BtnInscribirme");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionPersonaje, 100));

            perfil = OperacionesDatos.getDatos();
            Assert.Equal("EV-002", perfil.eventosInscrito);
            Assert.Equal("LOPEZ", perfil.iApellido);
            // Sending the registration finishes off the frame loop, so it is polled in real time
            // for up to 5 seconds.
            Assert.True(SpinWait.SpinUntil(() => servidor.getInscritos("EV-002").Contains(perfil.idInstalacionDispositivo), 5000));
            Assert.Equal("ana@correo.example", servidor.getInstalacion(perfil.idInstalacionDispositivo)["iCorreo"]);
            // los datos personales no quedan legibles en las preferencias
            Assert.DoesNotContain("LOPEZ", PlayerPrefs.GetString(OperacionesDatos.keyDatos));

            abrirEventos();
            clic("BtnJugarPublico-1");
            // On the second attempt the player is already registered, and the test expects to
            // reach character selection without filling the form.
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionPersonaje, 100));
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void PinErradoDiceQueNoHayEventosYElBuenoTraeLosSuyosSinJugarElTerminadoYQuedaGuardado()
        {
            using var e = new Entorno();
            // un dispositivo con coma decimal lee los colores del servidor ("0-0.5-0.2") con punto
            var coma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            coma.NumberFormat.NumberDecimalSeparator = ",";
            coma.NumberFormat.NumberGroupSeparator = ".";
            // Entorno puts the thread's culture back on Dispose, so this change does not carry
            // over to later tests.
            CultureInfo.CurrentCulture = coma;
            abrirEventos();
            clic("BtnEventosPrivados");
            InputField pin = GameObject.Find("InputPin").GetComponent<InputField>();
            pin.text = "NOPE-1";
            clic("BtnVerificarPin");
            esperar("LblNoSeEncontraronEventos");
            Assert.Equal(AdministradorStrings.instancia.estructLenguaje.noEventFound, texto("LblNoSeEncontraronEventos"));
            // A PIN that finds nothing is not remembered.
            Assert.Equal("", OperacionesDatos.getDatos().ultimoPin);

            pin.text = "SANJOSE-42";
            clic("BtnVerificarPin");
            // Waiting for the second banner means the whole private list has been built.
            esperar("ImgBannerPrivado-1");
            Assert.Null(GameObject.Find("LblNoSeEncontraronEventos"));
            Assert.Equal("San Jose School Olympics", texto("LblNombrePrivado-0"));
            Assert.Equal(new Color(0f, 0.5f, 0.2f), GameObject.Find("FondoBannerPrivado-0").GetComponent<Image>().color);
            Assert.NotNull(GameObject.Find("BtnJugarPrivado-0"));
            Assert.Equal("0:00:00", texto("LblTiempoPrivado-1"));
            // The finished event shows zero time left and gets no play button.
            Assert.Null(GameObject.Find("BtnJugarPrivado-1")); // terminado: no se juega
            Assert.Null(GameObject.Find("EventoPrivado-2"));
            Assert.Equal("SANJOSE-42", OperacionesDatos.getDatos().ultimoPin);

            // Restarting saves preferences and rebuilds the game, so the PIN field must be filled
            // from saved data.
            e.rearrancar();
            abrirEventos();
            Assert.Equal("SANJOSE-42", UnityEngine.Object.FindObjectOfType<GUIEventosPrivados>().inputPin.text);
            Assert.Empty(Motor.errores);
        }
    }
}
