/*
 * Drives the title scene the way a user would. The first test checks that the greeting is one of
 * the English messages, with the name or sum count filled in. It also checks that the balloon is
 * still shown after 240 frames but gone 15 frames later, and that each button opens its scene. The
 * second test redirects Application.salidaUrl to capture the links opened from the About panel.
 * The third test checks that effects play through the manager's AudioSource and that muting sets
 * its volume to zero.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Pruebas
{
    public class TituloPruebas
    {
        [Fact]
        public void ElSaludoDuraSuTiempoYCadaModoSeAbreDesdeElTitulo()
        {
            using var entorno = new Entorno();
            // The 300 here is the count expected in the sumsSolved message, where it replaces the
            // ### placeholder.
            Usuario.perfil("ANA", totalSumas: 300);
            Usuario.abrir(Escenas.titulo);
            Dictionary<string, string> ingles = Usuario.textos("ingles.json");
            // The greeting may be any of these five texts, so the check accepts all of them, with
            // ### replaced by "ANA" or "300".
            Assert.Contains(Usuario.texto("LblDialogo"), new List<string> { ingles["welcome"].Replace("###", "ANA"), ingles["sumsSolved"].Replace("###", "300"),
                ingles["increaseCompetitorsLevel"], ingles["reviewApp"], ingles["hashtagNeuroRacer"] });
            Motor.ejecutar(240);
            Assert.NotNull(GameObject.Find("GloboDialogo"));
            Motor.ejecutar(15);
            Assert.Null(GameObject.Find("GloboDialogo"));
            Assert.Empty(Motor.errores);

            var salidas = new Dictionary<string, string> { { "BtnJugar", Escenas.seleccionNivel }, { "BtnMultijugador", Escenas.seleccionNivelMulti }, { "BtnTienda", Escenas.tienda },
                { "BtnVerificarControles", Escenas.verificarControles }, { "BtnConfiguracion", Escenas.configuracion }, { "BtnTimeAttack", Escenas.seleccionPersonaje } };
            foreach (var salida in salidas)
            {
                // Each button is tried from a freshly opened title, so the previous click's
                // navigation does not carry over.
                Usuario.abrir(Escenas.titulo);
                Usuario.clic(salida.Key);
                Assert.Equal(salida.Value, Motor.escena);
            }
            // These values are checked after the loop and are expected to come from the
            // BtnTimeAttack click.
            Assert.Equal(ETipoPartida.infinito, DatosPartida.instancia.tipoPartida);
            Assert.Equal(EModoJuego.timeAttack, DatosPartida.instancia.modoJuego);
            Assert.Equal("R-001-Obj-001", DatosPartida.instancia.codigoObjetos);
        }

        [Fact]
        public void AcercaDeMuestraVersionIdYCreditosYAbreLosTresEnlaces()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            var enlaces = new StringWriter();
            // The previous writer is kept so the finally block can restore it even when an
            // assertion fails.
            TextWriter antes = Application.salidaUrl;
            Application.salidaUrl = enlaces;
            try
            {
                Motor.cargarEscena(Escenas.titulo);
                // Set after the scene is loaded and before its first frame runs, so the About
                // panel reports the test version.
                DatosApp.instancia.tipoVersion = ETipoVersion.pruebas;
                Motor.ejecutar(1);
                Usuario.clic("BtnAcercaDe");
                Assert.Equal("Version Test", Usuario.texto("LblVersion"));
                Assert.Equal("AB12CD34", Usuario.texto("LblIdPublico"));
                Assert.Equal("Produced by Estudio Ejemplo", Usuario.texto("LblProducidoPor"));
                foreach (string boton in new[] { "BtnFacebook", "BtnTwitter", "BtnWeb" })
                {
                    Usuario.clic(boton);
                    Motor.ejecutar(20);
                }
                // Each opened URL is written as a line prefixed with "[OpenURL] ". Removing the
                // prefix and splitting on newlines yields the three URLs in click order.
                Assert.Equal(new[] { SitiosWeb.facebook, SitiosWeb.twitter, SitiosWeb.garrator }, enlaces.ToString().Replace("[OpenURL] ", "").Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
                Usuario.clic("BtnCerrarAcercaDe");
                Assert.Null(GameObject.Find("PanelAcercaDe"));
            }
            finally { Application.salidaUrl = antes; }
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void LosEfectosSuenanPorSuAudioSourceYSilenciarBajaElVolumen()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            Usuario.abrir(Escenas.titulo);
            var sonidos = GameObject.Find("AdministradorSonidos").GetComponent<AdministradorSonidos>();
            var fuente = sonidos.GetComponent<AudioSource>();
            Assert.Contains(sonidos.sonidoDialogo, fuente.reproducidos);
            Usuario.clic("BtnAcercaDe");
            // The last clip played must be the button sound, which shows the About click produced
            // it.
            Assert.Equal(sonidos.sonidoGUIBtn2, fuente.reproducidos[fuente.reproducidos.Count - 1]);

            sonidos.setAudioOff();
            Assert.Equal(0f, fuente.volume);
            Assert.False(sonidos.getSonidoActivado());
            sonidos.setAudioOn();
            Assert.Equal(1f, fuente.volume);
        }
    }
}
