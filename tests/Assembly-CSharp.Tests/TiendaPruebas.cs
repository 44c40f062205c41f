/*
 * Exercises the store scene through its buttons. Without an approved purchase nothing unlocks, the
 * ad probability stays at 0.4 and Back returns to the title. With
 * TiendaSustituta.aprobarSiguienteCompra set before each click, the black armour is enabled and
 * ads drop to zero. The ad-settings endpoint is also called on a local HttpListener, and after a
 * restart the bought armour is no longer offered.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Pruebas
{
    public class TiendaPruebas
    {
        /// <summary>
        /// Fails the test unless Motor.clic returns true for the object found under that name.
        /// </summary>
        static void clic(string nombre) => Assert.True(Motor.clic(GameObject.Find(nombre)));

        [Fact]
        public void CompraSinPagarNoHabilitaNadaYVolverLlevaAlTitulo()
        {
            using var e = new Entorno();
            Motor.cargarEscena(Escenas.tienda);
            Motor.ejecutar(2);
            clic("BtnArmaduraBlanca"); clic("BtnArmaduraNegra"); clic("BtnQuitarAnuncios");
            Motor.ejecutar(2);

            EstructDatosApp datos = AdministradorDatos.instancia.getDatos();
            Assert.False(datos.colorBlancoHabilitado || datos.colorNegroHabilitado);
            Assert.Equal(0.4f, DatosPartida.instancia.probabilidadMuestraAnuncio);
            clic("BtnVolver");
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.titulo, 50));
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void CompraPagadaHabilitaLaArmaduraYQuitaLosAnunciosAvisandoAlServidor()
        {
            using var e = new Entorno();
            var pedidas = new ConcurrentBag<string>();
            // Binding a TcpListener to port 0 lets the OS pick a free port. It is stopped at once
            // so the HttpListener can reuse that port in its prefix.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/"; l.Stop();
            using var servidor = new HttpListener();
            servidor.Prefixes.Add(url); servidor.Start();
            // The background loop records only the path of each request and closes the response so
            // the app's call is answered.
            Task.Run(() => { while (servidor.IsListening) { var c = servidor.GetContext(); pedidas.Add(c.Request.Url.AbsolutePath); c.Response.Close(); } });
            // Points the app's remote sites at the local server. The finally block resets this to
            // null so later tests are unaffected.
            Ejemplo.SitiosLocales.apuntar(url);
            try
            {
                Motor.cargarEscena(Escenas.tienda);
                Motor.ejecutar(2);
                TiendaSustituta.aprobarSiguienteCompra = true;
                clic("BtnArmaduraNegra");
                // The flag is set again before the second purchase so that this click also gets
                // approval.
                TiendaSustituta.aprobarSiguienteCompra = true;
                clic("BtnQuitarAnuncios");
                Motor.ejecutar(2);

                Assert.True(AdministradorDatos.instancia.getDatos().colorNegroHabilitado);
                Assert.False(AdministradorDatos.instancia.getDatos().colorBlancoHabilitado);
                Assert.Equal(0f, DatosPartida.instancia.probabilidadMuestraAnuncio);
                Assert.Contains("/apimovil/actualizarInstalacionConfiguracionAnuncios.php", pedidas);

                // lo comprado ya no se ofrece; la armadura sigue habilitada en un nuevo arranque
                e.rearrancar();
                Motor.cargarEscena(Escenas.tienda);
                Motor.ejecutar(2);
                // After the restart the bought black armour's button is gone, while the unbought
                // white one is still offered.
                Assert.Null(GameObject.Find("BtnArmaduraNegra"));
                Assert.NotNull(GameObject.Find("BtnArmaduraBlanca"));
                Assert.Empty(Motor.errores);
            }
            finally { Ejemplo.SitiosLocales.apuntar(null); }
        }
    }
}
