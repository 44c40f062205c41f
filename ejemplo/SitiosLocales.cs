// Ajuste del anfitrión: apunta las direcciones del servidor del juego (SitiosWeb) y la de ubicación por IP a un
// servidor en esta máquina, para que ninguna corrida llame a los anfitriones que nombra el código.
// La dirección base sale de la variable NEURORACER_API; sin ella, la del sustituto del servidor del juego
// (stubs/ServidorJuego), que arranca en este mismo proceso en un puerto libre.
using System;
using System.Reflection;

namespace Ejemplo
{
    public static class SitiosLocales
    {
        const string apiOriginal = "https://www.estudioejemplo.example/projects/mr/apimovil/";
        static readonly string ubicacionOriginal = SitiosWeb.apiObtenerUbicacionIP;

        public static string baseActual { get; private set; }

        public static void apuntar(string baseUrl)
        {
            baseUrl ??= Environment.GetEnvironmentVariable("NEURORACER_API") ?? ServidorJuego.getCompartido().url;
            if (!baseUrl.EndsWith("/")) baseUrl += "/";
            baseActual = baseUrl;
            foreach (FieldInfo f in typeof(SitiosWeb).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string original = (string)f.GetValue(null);
                int i = original.IndexOf("/apimovil/", StringComparison.Ordinal);
                if (original.StartsWith("https://www.estudioejemplo.example/projects/mr/apimovil/") || i >= 0 && original.StartsWith("http://127.0.0.1"))
                    f.SetValue(null, baseUrl + "apimovil/" + original.Substring(original.LastIndexOf('/') + 1));
            }
            SitiosWeb.apiObtenerUbicacionIP = baseUrl + "ubicacion";
        }
    }
}
