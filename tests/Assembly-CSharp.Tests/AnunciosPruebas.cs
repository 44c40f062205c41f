/*
 * Checks that the ad decision follows the game data's probability: at 1 a single call logs a shown
 * ad, and at 0 fifty calls log nothing about ads.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Pruebas
{
    public class AnunciosPruebas
    {
        // GUIPausa y GUIMenuVictoriaDerrota llaman a evaluarMostrarAnuncio al cambiar de escena.
        [Fact]
        public void ConProbabilidadUnoSeMuestraYConCeroNunca()
        {
            using var e = new Entorno();
            var registro = new StringWriter();
            // The engine log is captured in a string so it can be asserted on, and is set back to
            // null in finally.
            Motor.registro = registro;
            try
            {
                Motor.cargarEscena(Escenas.tienda);
                Motor.ejecutar(2);
                DatosPartida.instancia.probabilidadMuestraAnuncio = 1f;
                AdministradorAnuncios.instancia.evaluarMostrarAnuncio();
                Assert.Contains("Mostrar anuncio", registro.ToString());

                // Emptied so that the zero case is not judged by the first call's log.
                registro.GetStringBuilder().Clear();
                DatosPartida.instancia.probabilidadMuestraAnuncio = 0f;
                for (int i = 0; i < 50; i++) AdministradorAnuncios.instancia.evaluarMostrarAnuncio();
                Assert.DoesNotContain("anuncio", registro.ToString());
            }
            finally { Motor.registro = null; }
        }
    }
}
