/*
 * Central store of outbound addresses: social pages, the main site, server endpoints for
 * installations, scores, events and ad settings, an IP location lookup and the two store pages.
 * The fields are public static and not const or readonly, so any code can reassign them at runtime
 * and every later reader sees the change.
 */
using UnityEngine;

public static class SitiosWeb
{
    public static string facebook = "https://www.facebook.com/EstudioEjemplo/";
    public static string twitter = "https://twitter.com/estudioejemplo";
    public static string garrator = "https://www.estudioejemplo.example";

    public static string apiObtenerDatosEventosPatrocinados = "https://www.estudioejemplo.example/projects/mr/apimovil/obtenerDatosEventosPatrocinados.php";
    public static string apiObtenerDatosEventosPrivados = "https://www.estudioejemplo.example/projects/mr/apimovil/obtenerDatosEventosPrivados.php";
    public static string apiCrearInstalacion = "https://www.estudioejemplo.example/projects/mr/apimovil/crearInstalacion.php";
    public static string apiActualizarInstalacionConfiguracion = "https://www.estudioejemplo.example/projects/mr/apimovil/actualizarInstalacionConfiguracion.php";
    public static string apiActualizarInstalacionConfiguracionAnuncios = "https://www.estudioejemplo.example/projects/mr/apimovil/actualizarInstalacionConfiguracionAnuncios.php";

    public static string apiCrearPuntuacion = "https://www.estudioejemplo.example/projects/mr/apimovil/crearPuntuacion.php";
    public static string apiObtenerPuntuaciones = "https://www.estudioejemplo.example/projects/mr/apimovil/obtenerPuntuaciones.php";
    public static string apiObtenerPuntuacionesNivel = "https://www.estudioejemplo.example/projects/mr/apimovil/obtenerPuntuacionesNivel.php";
    public static string apiCrearPuntuacionNivel = "https://www.estudioejemplo.example/projects/mr/apimovil/crearPuntuacionNivel.php";

    public static string apiCrearPuntuacionModoInfinito = "https://www.estudioejemplo.example/projects/mr/apimovil/crearPuntuacionModoInfinito.php";
    public static string apiObtenerPuntuacionesModoInfinito = "https://www.estudioejemplo.example/projects/mr/apimovil/obtenerPuntuacionesModoInfinito.php";

    public static string apiActualizarInstalacionFB = "https://www.estudioejemplo.example/projects/mr/apimovil/actualizarInstalacionFB.php";

    public static string apiObtenerConfiguracionAnuncios = "https://www.estudioejemplo.example/projects/mr/apimovil/obtenerConfiguracionAnuncios.php";

    /// <summary>
    /// The access key travels in this address's query string, so it is sent with every request that
    /// uses it.
    /// </summary>
    public static string apiObtenerUbicacionIP = "http://api.ipstack.com/check?access_key=YOUR_IPSTACK_ACCESS_KEY";

    /// <summary>
    /// Android store listing, opened as an ordinary web link.
    /// </summary>
    public static string appAndroid = "https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID";
    /// <summary>
    /// The itms-apps scheme asks iOS to open the App Store app directly instead of a browser page.
    /// </summary>
    public static string appIOS = "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID";
}
