using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Pruebas
{
    // La instalación en el servidor del juego (stubs/ServidorJuego): creada en el primer arranque, con el país adivinado
    // por la dirección; el perfil que se envía desde el título y la probabilidad de anuncios que vuelve.
    public class InstalacionPruebas
    {
        static ServidorJuego servidor => ServidorJuego.getCompartido();

        [Fact]
        public void PrimerArranqueCreaLaInstalacionYAdivinaElPais()
        {
            using var e = new Entorno();
            Motor.cargarEscena(Ejemplo.Escenario.splash);
            // Splash must reach the configuration scene within 500 frames.
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.configuracion, 500));
            // The flag is set only after the server has answered, so this is polled frame by
            // frame.
            Assert.True(Motor.ejecutarHasta(() => OperacionesDatos.getDatos().instalacionCreada, 100));

            EstructDatosApp datos = OperacionesDatos.getDatos();
            Assert.Equal(datos.idPublico, servidor.getInstalacion(datos.idInstalacionDispositivo)["idPublico"]);
            // The country is the one the server guessed from the address.
            Assert.Equal(servidor.codigoPais, UbicacionOnline.instancia.codigoPais);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void TituloEnviaElPerfilYTomaLaProbabilidadDeAnunciosDeLaInstalacion()
        {
            using var e = new Entorno();
            EstructDatosApp datos = OperacionesDatos.getDatos();
            datos.nombre = "LUIS";
            datos.totalSumas = 12;
            OperacionesDatos.setDatos(datos);
            Motor.cargarEscena(Escenas.titulo);
            Motor.ejecutar(2);
            datos = OperacionesDatos.getDatos();
            // The null-conditional and GetValueOrDefault let the wait continue while the
            // installation or its "nombre" is not on the server yet.
            Assert.True(SpinWait.SpinUntil(() => servidor.getInstalacion(datos.idInstalacionDispositivo)?.GetValueOrDefault("nombre") as string == "LUIS", 5000));
            // The server keeps whole numbers as long, so 12 is compared as 12L.
            Assert.Equal(12L, servidor.getInstalacion(datos.idInstalacionDispositivo)["totalSumas"]);

            // quitar anuncios deja la probabilidad de la instalación en 0, y el título la toma del servidor
            Object.FindObjectOfType<AdministradorDatosOnline>().actualizarInstalacionConfiguracionAnuncios(datos, 0f);
            Assert.True(SpinWait.SpinUntil(() => servidor.getInstalacion(datos.idInstalacionDispositivo).ContainsKey("probabilidadMuestraAnuncio"), 5000));
            // The local probability keeps its earlier value of 0.4 until the title loads again and
            // reads it from the server.
            Assert.Equal(0.4f, DatosPartida.instancia.probabilidadMuestraAnuncio);
            Motor.cargarEscena(Escenas.titulo);
            Motor.ejecutar(2);
            Assert.Equal(0f, DatosPartida.instancia.probabilidadMuestraAnuncio);
            Assert.Empty(Motor.errores);
        }
    }
}
