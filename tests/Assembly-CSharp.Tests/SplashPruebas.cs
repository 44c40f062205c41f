/*
 * Checks where the splash scene sends the user. With no saved name, the first start ends in
 * configuration; once a name is stored and the environment restarts, the same splash ends in the
 * title.
 */
using UnityEngine;
using Xunit;

namespace Pruebas
{
    public class SplashPruebas
    {
        [Fact]
        public void PrimerArranqueVaAConfiguracionYConPerfilGuardadoAlTitulo()
        {
            using var entorno = new Entorno();
            Motor.cargarEscena(Ejemplo.Escenario.splash);
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.configuracion, 500));

            EstructDatosApp datos = AdministradorDatos.instancia.getDatos();
            Assert.NotEqual("", datos.idInstalacionDispositivo);
            datos.nombre = "ANA";
            AdministradorDatos.instancia.setDatos(datos);

            // The restart must keep the stored profile, because the title is expected only if the
            // saved name survives it.
            entorno.rearrancar();
            Motor.cargarEscena(Ejemplo.Escenario.splash);
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.titulo, 500));
            Assert.Empty(Motor.errores);
        }
    }
}
