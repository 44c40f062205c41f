using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    // La carrera de un evento: los rótulos de la pista con la imagen del patrocinador, la puntuación enviada al servidor
    // del juego (stubs/ServidorJuego) y las tablas por país y global del PanelGameOver.
    public class PuntuacionesPruebas
    {
        /// <summary>
        /// Every request goes to the shared server stub, which keeps its scores for the whole test.
        /// </summary>
        static ServidorJuego servidor => ServidorJuego.getCompartido();

        // Lo que otro jugador manda por su cuenta: JSON cifrado por AES256 en "txtDatos"; devuelve la respuesta descifrada.
        static Dictionary<string, object> enviar(string direccion, Dictionary<string, object> datos)
        {
            // The key travels inside the encrypted data of every request.
            datos["clave"] = "CLAVE_API_PLACEHOLDER";
            var form = new WWWForm();
            form.AddField("txtDatos", new AES256().Encrypt(MiniJSON.Json.Serialize(datos)));
            var www = new WWW(servidor.url + "apimovil/" + direccion, form);
            // The request is polled for up to 5000 ms; SpinUntil returns false on timeout and the
            // assert fails.
            Assert.True(SpinWait.SpinUntil(() => www.isDone, 5000));
            Assert.Null(www.error);
            return (Dictionary<string, object>)MiniJSON.Json.Deserialize(new AES256().Decrypt(www.text));
        }

        // Del título a la carrera de City Math Cup (EV-001), pasando por la selección de color.
        static void carreraDelEvento()
        {
            EstructDatosApp perfil = OperacionesDatos.getDatos();
            perfil.nombre = "ANA";
            // Country 90 differs from the other player's 7, so the country table holds only this
            // profile's runs.
            perfil.idPais = 90;
            OperacionesDatos.setDatos(perfil);
            EventosPruebas.abrirEventos();
            EventosPruebas.clic("BtnJugarPublico-0");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.seleccionPersonaje, 100));
            EventosPruebas.clic("BtnJugar");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.juego, 100));
            Carrera.esperarPregunta();
        }

        // Las filas de una tabla: "puesto nombre puntuación", con " *" en las que el PanelGameOver marca como propias.
        static string[] filas(bool global)
        {
            PanelGameOver panel = Carrera.busquedas().getPanelGameOver1().GetComponent<PanelGameOver>();
            GameObject contenedor = global ? panel.contenedorPuntuacionesGlobal : panel.contenedorPuntuacionesPais;
            // Inactive rows are included, so the table is read whole whatever rows the panel has
            // hidden.
            return contenedor.GetComponentsInChildren<PanelPuntuacion>(true).Select(p => p.lblPosicion.text + " " + p.lblNomnbre.text + " " + p.lblPuntuacion.text
                + (p.GetComponent<Image>().color == panel.colorPanelPuntuacionJugador ? " *" : "")).ToArray();
        }

        [Fact]
        public void RotulosDeLaPistaMuestranLaImagenYLosColoresDelPatrocinador()
        {
            using var e = new Entorno();
            carreraDelEvento();
            Rotulo rotulo = GameObject.Find("Rotulo-1").GetComponent<Rotulo>();
            Assert.True(rotulo.listaRenderers[0].gameObject.activeSelf);
            // The sponsor image is 1024 pixels wide.
            Assert.Equal(1024, rotulo.listaRenderers[0].sprite.texture.width);
            Sprite sprite = rotulo.listaRenderers[0].sprite;
            Motor.avanzarFrame();
            Assert.Same(sprite, rotulo.listaRenderers[0].sprite);   // la imagen se asigna una vez, no cada cuadro
            Assert.Equal(new Color(0.1f, 0.4f, 0.9f), rotulo.objFondo.GetComponent<Renderer>().material.color);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void DosCarrerasDelEventoQuedanEnLasTablasPorTiempoConLasPropiasMarcadas()
        {
            using var e = new Entorno();
            // otro jugador, de otro país, con 40 s
            enviar("actualizarInstalacionConfiguracion.php", new Dictionary<string, object> { { "idInstalacionDispositivo", "otro-EV-001" }, { "nombre", "BETO" }, { "idPais", 7 }, { "colorPreferido", 2 } });
            // Code "1" is the server's acceptance; 40 seconds is shown later as 00'40''00.
            Assert.Equal("1", enviar("crearPuntuacion.php", new Dictionary<string, object> { { "idInstalacionDispositivo", "otro-EV-001" }, { "idEvento", "EV-001" }, { "tipoPartida", 0 }, { "objetivoCompletado", 1 }, { "puntuacion", 40f }, { "idTipoVersion", "2" } })["codigo"]);

            carreraDelEvento();
            // First run answering wrong, second answering right; ranking is by time, so the faster
            // run comes first.
            Assert.True(Carrera.correrContestando(false, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 6000));
            EventosPruebas.clic("BtnReiniciar");
            // Two frames for the restart to reload the race before waiting for its first question.
            Motor.ejecutar(2);
            Carrera.esperarPregunta();
            Assert.True(Carrera.correrContestando(true, () => Carrera.juego().getEstado() == EstadoJuego.FinNivel, 6000));
            // The tables fill only after the score is sent and read back, so the wait allows
            // several frames.
            Assert.True(Motor.ejecutarHasta(() => filas(true).Length >= 3, 100));

            string[] global = filas(true), pais = filas(false);
            Assert.Equal(3, global.Length);
            Assert.Matches(@"^1 ANA 00'\d\d''\d\d \*$", global[0]);   // contestando bien, la más rápida
            Assert.Equal("2 BETO 00'40''00", global[1]);
            Assert.Matches(@"^3 ANA \d\d'\d\d''\d\d \*$", global[2]);
            // The country table leaves out the other country's row, so the slower own run moves
            // from place 3 to 2.
            Assert.Equal(new[] { global[0], "2" + global[2].Substring(1) }, pais);
            Assert.Empty(Motor.errores);
        }
    }
}
