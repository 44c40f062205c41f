using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using C = Ejemplo.Construir;

namespace Pruebas
{
    // Puntuaciones en el servidor del juego (stubs/ServidorJuego) y sus tablas por país y global en el PanelGameOver.
    public class PuntuacionesPruebas
    {
        static ServidorJuego servidor => ServidorJuego.getCompartido();

        // Lo que el juego manda por su cuenta: JSON cifrado por AES256 en "txtDatos"; devuelve la respuesta descifrada.
        static Dictionary<string, object> enviar(string direccion, Dictionary<string, object> datos)
        {
            var form = new WWWForm();
            form.AddField("txtDatos", new AES256().Encrypt(MiniJSON.Json.Serialize(datos)));
            var www = new WWW(servidor.url + "apimovil/" + direccion, form);
            Assert.True(SpinWait.SpinUntil(() => www.isDone, 5000));
            Assert.Null(www.error);
            return (Dictionary<string, object>)MiniJSON.Json.Deserialize(new AES256().Decrypt(www.text));
        }

        // Lo mínimo del final de carrera: AdministradorUI con el PanelGameOver del jugador 1 y su panel de fila.
        static PanelGameOver tablas()
        {
            C.persistentes();
            AdministradorBusquedas b = C.busquedas();
            b.administradorBanderas = C.objeto("AdministradorBanderas");
            b.administradorBanderas.AddComponent<AdministradorBanderas>().listaImagenes = Enumerable.Range(0, 10).Select(i => Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero)).ToList();
            b.estilosJugadores = C.objeto("EstilosJugadores");
            b.estilosJugadores.AddComponent<EstilosJugadores>().listaEstilosJugador = Enumerable.Range(0, 11).Select(i => new EstructEstiloJugador { imagenCara = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero) }).ToList();
            b.administradorUI = C.objeto("AdministradorUI");
            var ui = b.administradorUI.AddComponent<AdministradorUI>();

            GameObject prefab = Motor.crearPrefab("PanelPuntuacion");
            Text[] lbls = { C.texto("LblPosicion", prefab), C.texto("LblNombre", prefab), C.texto("LblPuntuacion", prefab) };
            GameObject dificultad = C.ui("PanelDificultad", prefab);
            GameObject[] iconos = Enumerable.Range(1, 4).Select(i => C.ui("IconoDificultad" + i, dificultad)).ToArray();
            Image[] imgs = { C.ui("ImgBandera", prefab).AddComponent<Image>(), C.ui("ImgPersonaje", prefab).AddComponent<Image>() };
            prefab.AddComponent<Image>();
            var fila = prefab.AddComponent<PanelPuntuacion>();
            (fila.lblPosicion, fila.lblNomnbre, fila.lblPuntuacion, fila.imgBandera, fila.imgPersonaje) = (lbls[0], lbls[1], lbls[2], imgs[0], imgs[1]);
            (fila.panelDificultad, fila.iconoDificultad1, fila.iconoDificultad2, fila.iconoDificultad3, fila.iconoDificultad4) = (dificultad, iconos[0], iconos[1], iconos[2], iconos[3]);

            GameObject go = C.ui("PanelGameOver-01");
            var panel = go.AddComponent<PanelGameOver>();
            panel.prefabPanelPuntuacion = prefab;
            panel.colorPanelPuntuacionJugador = Color.yellow;
            panel.contenedorPuntuacionesPais = C.ui("ContenedorPuntuacionesPais", go);
            panel.contenedorPuntuacionesGlobal = C.ui("ContenedorPuntuacionesGlobal", go);
            go.SetActive(false);
            typeof(AdministradorUI).GetField("listaPanelesGameOver", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ui, new List<GameObject> { go });
            return panel;
        }

        static string[] filas(GameObject contenedor) => contenedor.GetComponentsInChildren<PanelPuntuacion>(true)
            .Select(p => p.lblPosicion.text + " " + p.lblNomnbre.text + " " + p.lblPuntuacion.text + (p.GetComponent<Image>().color == Color.yellow ? " *" : "")).ToArray();

        [Fact]
        public void TiemposDeNivelVanAlServidorYVuelvenOrdenadosPorPaisYGlobalConLosPropiosMarcados()
        {
            using var e = new Entorno();
            EstructDatosApp perfil = OperacionesDatos.getDatos();
            perfil.nombre = "ANA";
            perfil.idPais = 3;
            OperacionesDatos.setDatos(perfil);
            PanelGameOver panel = null;
            Motor.registrarEscena("tablas", () => panel = tablas());
            Motor.cargarEscena("tablas");
            Motor.ejecutar(1);
            var online = Object.FindObjectOfType<AdministradorDatosOnline>();
            online.actualizarInstalacionConfiguracion(OperacionesDatos.getDatos());

            // otro jugador, de otro país, con un tiempo entre los dos de ANA
            enviar("actualizarInstalacionConfiguracion.php", new Dictionary<string, object> { { "clave", "CLAVE_API_PLACEHOLDER" }, { "idInstalacionDispositivo", "otro" }, { "nombre", "BETO" }, { "idPais", 7 }, { "colorPreferido", 2 } });
            var respuesta = enviar("crearPuntuacionNivel.php", new Dictionary<string, object> { { "clave", "CLAVE_API_PLACEHOLDER" }, { "idInstalacionDispositivo", "otro" }, { "codigoNivel", "N-TABLAS" }, { "tipoPartida", 0 }, { "objetivoCompletado", 1 }, { "puntuacion", 70f }, { "dificultad", 2 }, { "idTipoVersion", "2" } });
            Assert.Equal("1", respuesta["codigo"]);

            online.crearPuntuacionNivel("N-TABLAS", 0, true, 75.5f, 1, new List<int> { 3, 1, 0, 0 });
            online.crearPuntuacionNivel("N-TABLAS", 0, true, 62.25f, 1, new List<int> { 4, 1, 0, 0 });
            Motor.ejecutar(2);
            online.obtenerPuntuacionesNivel("N-TABLAS", 0, "3");
            online.obtenerPuntuacionesNivel("N-TABLAS", 0, "-1");
            Assert.True(Motor.ejecutarHasta(() => filas(panel.contenedorPuntuacionesGlobal).Length == 3, 100));

            Assert.Equal(new[] { "1 ANA 01'02''25 *", "2 BETO 01'10''00", "3 ANA 01'15''50 *" }, filas(panel.contenedorPuntuacionesGlobal));
            Assert.Equal(new[] { "1 ANA 01'02''25 *", "2 ANA 01'15''50 *" }, filas(panel.contenedorPuntuacionesPais));
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void PuntosDelModoInfinitoVuelvenDeMayorAMenor()
        {
            using var e = new Entorno();
            PanelGameOver panel = null;
            Motor.registrarEscena("tablas", () => panel = tablas());
            Motor.cargarEscena("tablas");
            Motor.ejecutar(1);
            var online = Object.FindObjectOfType<AdministradorDatosOnline>();
            online.crearPuntuacionModoInfinito(1, false, 350.5f, new List<int> { 2, 0, 0, 0 });
            online.crearPuntuacionModoInfinito(1, false, 1200f, new List<int> { 9, 0, 0, 0 });
            Motor.ejecutar(2);
            online.obtenerPuntuacionesModoInfinito(1, "-1");
            Assert.True(Motor.ejecutarHasta(() => filas(panel.contenedorPuntuacionesGlobal).Length == 2, 100));
            Assert.Equal(new[] { "1  1200 *", "2  350.5 *" }, filas(panel.contenedorPuntuacionesGlobal));
            Assert.Empty(Motor.errores);
        }
    }
}
