// Ajuste del anfitrión: apunta las direcciones del servidor del juego (SitiosWeb) y la de ubicación por IP a un
// servidor en esta máquina, para que ninguna corrida llame a los anfitriones que nombra el código.
// La dirección base sale de la variable NEURORACER_API; sin ella, la del sustituto del servidor del juego
// (stubs/ServidorJuego), que arranca en este mismo proceso en un puerto libre.
using System;
using System.Linq;
using System.Reflection;

namespace Ejemplo
{
    public static class SitiosLocales
    {
        const string apiOriginal = "https://www.estudioejemplo.example/projects/mr/apimovil/";

        // los campos de SitiosWeb que nombran la api del juego, con su dirección original
        static readonly (FieldInfo campo, string archivo)[] camposApi = typeof(SitiosWeb).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => ((string)f.GetValue(null)).StartsWith(apiOriginal))
            .Select(f => (f, ((string)f.GetValue(null)).Substring(apiOriginal.Length))).ToArray();

        public static string baseActual { get; private set; }

        public static void apuntar(string baseUrl)
        {
            baseUrl ??= Environment.GetEnvironmentVariable("NEURORACER_API") ?? ServidorJuego.getCompartido().url;
            if (!baseUrl.EndsWith("/")) baseUrl += "/";
            baseActual = baseUrl;
            foreach (var (campo, archivo) in camposApi) campo.SetValue(null, baseUrl + "apimovil/" + archivo);
            SitiosWeb.apiObtenerUbicacionIP = baseUrl + "ubicacion";
        }
    }
}
