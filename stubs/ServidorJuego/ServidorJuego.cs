// Sustituto del servidor del juego (la apimovil de www.estudioejemplo.example) y del servicio de ubicación por IP
// (ipstack); no es ninguno de los dos. Un servidor HTTP pequeño en 127.0.0.1, en un puerto libre, que atiende las
// direcciones de SitiosWeb que llama src: cada petición trae el campo "txtDatos" con un JSON cifrado por el AES256
// del proyecto, y cada respuesta va cifrada igual. Guarda en memoria instalaciones, inscripciones y puntuaciones; lee
// los eventos de eventos.json (junto a él) y responde eventos y tablas de puntuación con lo que tiene, filtrados y
// ordenados como lo pide cada petición. "/ubicacion" responde el código de país de su ajuste (sin cifrar, como
// ipstack) y "/imagenes/..." las imágenes de los eventos (PNG en blanco).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MiniJSON;

public class ServidorJuego
{
    // campos de eventos.json que son del servidor y no se envían al juego
    static readonly string[] camposInternos = { "pin", "paises", "lenguajes", "segundosRestantes" };
    const int filasPorTabla = 10;

    static ServidorJuego compartido;

    // la clave que trae cada petición del juego (AdministradorDatosOnline)
    const string claveApi = "CLAVE_API_PLACEHOLDER";
    // probabilidad de anuncio de una instalación que aún no la cambió
    const float probabilidadMuestraAnuncio = 0.4f;

    public readonly string url;
    // país que responde "/ubicacion": el ajuste NEURORACER_PAIS, o Guatemala
    public readonly string codigoPais = Environment.GetEnvironmentVariable("NEURORACER_PAIS") ?? "GT";

    readonly HttpListener oyente = new HttpListener();
    readonly DateTime inicio = DateTime.UtcNow;
    readonly List<Dictionary<string, object>> eventos;
    readonly Dictionary<string, Dictionary<string, object>> instalaciones = new Dictionary<string, Dictionary<string, object>>();
    readonly Dictionary<string, HashSet<string>> inscripciones = new Dictionary<string, HashSet<string>>();
    readonly List<Dictionary<string, object>> puntuaciones = new List<Dictionary<string, object>>();
    readonly AES256 aes = new AES256();
    readonly object candado = new object();

    // El servidor que comparten el arranque y las pruebas de un mismo proceso.
    public static ServidorJuego getCompartido()
    {
        if (compartido == null)
            compartido = new ServidorJuego();
        return compartido;
    }

    ServidorJuego()
    {
        // la primera línea del archivo es un comentario que dice qué es
        string contenido = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "eventos.json"));
        if (contenido.StartsWith("//"))
            contenido = contenido.Substring(contenido.IndexOf('\n') + 1);
        eventos = ((List<object>)Json.Deserialize(contenido)).Cast<Dictionary<string, object>>().ToList();

        TcpListener sonda = new TcpListener(IPAddress.Loopback, 0);
        sonda.Start();
        int puerto = ((IPEndPoint)sonda.LocalEndpoint).Port;
        sonda.Stop();
        url = "http://127.0.0.1:" + puerto + "/";
        oyente.Prefixes.Add(url);
        oyente.Start();
        new Thread(atender) { IsBackground = true, Name = "ServidorJuego" }.Start();
    }

    // Lo que guardó la instalación (perfil, inscripción, anuncios), o null.
    public Dictionary<string, object> getInstalacion(string idInstalacionDispositivo)
    {
        lock (candado)
            return instalaciones.TryGetValue(idInstalacionDispositivo, out var i) ? new Dictionary<string, object>(i) : null;
    }

    // Las instalaciones inscritas en un evento.
    public List<string> getInscritos(string idEvento)
    {
        lock (candado)
            return inscripciones.TryGetValue(idEvento, out var s) ? s.ToList() : new List<string>();
    }

    void atender()
    {
        while (oyente.IsListening)
        {
            HttpListenerContext c;
            try { c = oyente.GetContext(); }
            catch (Exception) { return; }
            ThreadPool.QueueUserWorkItem(_ => responder(c));
        }
    }

    void responder(HttpListenerContext c)
    {
        string ruta = c.Request.Url.AbsolutePath;
        byte[] cuerpo = new byte[0];
        int estado = 200;
        try
        {
            if (ruta == "/ubicacion")
            {
                cuerpo = Encoding.UTF8.GetBytes(Json.Serialize(new Dictionary<string, object> { { "country_code", codigoPais } }));
            }
            else if (ruta.StartsWith("/imagenes/"))
            {
                if (eventos.Any(e => e.Values.Contains(ruta.Substring(1))))
                    cuerpo = ImagenEnBlanco.png(1024, 256);
                else
                    estado = 404;
            }
            else if (ruta.StartsWith("/apimovil/"))
            {
                string formulario = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string cifrado = System.Web.HttpUtility.ParseQueryString(formulario)["txtDatos"];
                var datos = cifrado == null ? null : Json.Deserialize(aes.Decrypt(cifrado)) as Dictionary<string, object>;
                object respuesta = null;
                if (datos == null)
                    estado = 400;
                else if (texto(datos, "clave") != claveApi)
                    estado = 403;
                else
                    lock (candado)
                        respuesta = atenderApi(ruta.Substring("/apimovil/".Length), datos);
                if (estado == 200 && respuesta == null)
                    estado = 404;
                if (respuesta != null)
                    cuerpo = Encoding.UTF8.GetBytes(aes.Encrypt(Json.Serialize(respuesta)));
            }
            else
            {
                estado = 404;
            }
        }
        catch (Exception ex)
        {
            estado = ex is FormatException || ex is System.Security.Cryptography.CryptographicException ? 400 : 500;
            cuerpo = new byte[0];
        }
        try
        {
            c.Response.StatusCode = estado;
            c.Response.ContentType = ruta.StartsWith("/imagenes/") ? "image/png" : "text/plain; charset=utf-8";
            c.Response.ContentLength64 = cuerpo.Length;
            c.Response.OutputStream.Write(cuerpo, 0, cuerpo.Length);
            c.Response.Close();
        }
        catch (Exception) { }
    }

    object atenderApi(string direccion, Dictionary<string, object> datos)
    {
        switch (direccion)
        {
            case "obtenerDatosEventosPatrocinados.php": return listarEventos(datos, "");
            case "obtenerDatosEventosPrivados.php": return texto(datos, "pin") == "" ? new List<object>() : listarEventos(datos, texto(datos, "pin"));
            case "crearInstalacion.php": return crearInstalacion(datos);
            case "actualizarInstalacionConfiguracion.php": return actualizarInstalacion(datos);
            case "actualizarInstalacionConfiguracionAnuncios.php": return actualizarAnuncios(datos);
            case "obtenerConfiguracionAnuncios.php": return obtenerAnuncios(datos);
            case "crearPuntuacion.php": return guardarPuntuacion(datos, "evento");
            case "crearPuntuacionNivel.php": return guardarPuntuacion(datos, "nivel");
            case "crearPuntuacionModoInfinito.php": return guardarPuntuacion(datos, "infinito");
            case "obtenerPuntuaciones.php": return tabla(datos, "evento", "idEvento");
            case "obtenerPuntuacionesNivel.php": return tabla(datos, "nivel", "codigoNivel");
            case "obtenerPuntuacionesModoInfinito.php": return tabla(datos, "infinito", null);
            default: return null;
        }
    }

    // Eventos del PIN pedido ("" = públicos) para el país y el idioma de la petición, con los segundos que les quedan.
    List<object> listarEventos(Dictionary<string, object> datos, string pin)
    {
        long transcurridos = (long)(DateTime.UtcNow - inicio).TotalSeconds;
        List<object> lista = new List<object>();
        foreach (Dictionary<string, object> evento in eventos)
        {
            if (texto(evento, "pin") != pin || !admite(evento, "paises", texto(datos, "idPais")) || !admite(evento, "lenguajes", texto(datos, "idLenguaje")))
                continue;
            Dictionary<string, object> r = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> campo in evento)
            {
                if (!camposInternos.Contains(campo.Key))
                    r[campo.Key] = campo.Value is string s && s.StartsWith("imagenes/") ? url + s : campo.Value;
            }
            r["tiempo"] = Math.Max(0, Convert.ToInt64(evento["segundosRestantes"]) - transcurridos);
            lista.Add(r);
        }
        return lista;
    }

    // Una lista vacía o ausente en el evento admite cualquier valor; sin el valor en la petición, solo esa.
    static bool admite(Dictionary<string, object> evento, string campo, string valor)
    {
        if (!evento.TryGetValue(campo, out object v) || !(v is List<object> lista) || lista.Count == 0)
            return true;
        return lista.Any(x => x.ToString() == valor);
    }

    Dictionary<string, object> instalacion(string id)
    {
        if (!instalaciones.TryGetValue(id, out var i))
        {
            i = new Dictionary<string, object> { { "idInstalacionDispositivo", id } };
            instalaciones[id] = i;
        }
        return i;
    }

    object crearInstalacion(Dictionary<string, object> datos)
    {
        string id = texto(datos, "idInstalacionDispositivo");
        if (id == "")
            return respuesta("0", "falta idInstalacionDispositivo");
        bool nueva = !instalaciones.ContainsKey(id);
        Dictionary<string, object> i = instalacion(id);
        i["idTipoPlataforma"] = texto(datos, "idTipoPlataforma");
        i["idPublico"] = texto(datos, "idPublico");
        return respuesta("1", nueva ? "instalación creada" : "la instalación ya existía");
    }

    // Perfil, totales e inscripción; cada evento de "eventosInscrito" queda con la instalación inscrita.
    object actualizarInstalacion(Dictionary<string, object> datos)
    {
        string id = texto(datos, "idInstalacionDispositivo");
        if (id == "")
            return respuesta("0", "falta idInstalacionDispositivo");
        Dictionary<string, object> i = instalacion(id);
        foreach (KeyValuePair<string, object> campo in datos)
        {
            if (campo.Key != "clave")
                i[campo.Key] = campo.Value;
        }
        foreach (string evento in texto(datos, "eventosInscrito").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            if (!inscripciones.ContainsKey(evento))
                inscripciones[evento] = new HashSet<string>();
            inscripciones[evento].Add(id);
        }
        return respuesta("1", "configuración guardada");
    }

    object actualizarAnuncios(Dictionary<string, object> datos)
    {
        string id = texto(datos, "idInstalacionDispositivo");
        if (id == "")
            return respuesta("0", "falta idInstalacionDispositivo");
        // el juego la envía con float.ToString(), en la cultura del dispositivo
        instalacion(id)["probabilidadMuestraAnuncio"] = float.Parse(texto(datos, "probabilidadMuestraAnuncio"));
        return respuesta("1", "configuración de anuncios guardada");
    }

    object obtenerAnuncios(Dictionary<string, object> datos)
    {
        object probabilidad = probabilidadMuestraAnuncio;
        if (instalaciones.TryGetValue(texto(datos, "idInstalacionDispositivo"), out var i) && i.ContainsKey("probabilidadMuestraAnuncio"))
            probabilidad = i["probabilidadMuestraAnuncio"];
        return new Dictionary<string, object> { { "probabilidadMuestraAnuncio", probabilidad } };
    }

    object guardarPuntuacion(Dictionary<string, object> datos, string tipo)
    {
        Dictionary<string, object> p = new Dictionary<string, object>(datos);
        p.Remove("clave");
        p["tipo"] = tipo;
        puntuaciones.Add(p);
        return respuesta("1", "puntuación guardada");
    }

    // Puntuaciones del mismo evento o nivel, modo de juego y versión; las del país pedido ("-1" = todas). En carrera
    // (tipoPartida 0) gana el menor tiempo; en time attack (1), los más puntos. "indicador" marca las de quien pide.
    List<object> tabla(Dictionary<string, object> datos, string tipo, string campoCodigo)
    {
        string idPais = texto(datos, "idPais");
        string tipoPartida = texto(datos, "tipoPartida");
        IEnumerable<Dictionary<string, object>> filas = puntuaciones.Where(p => (string)p["tipo"] == tipo
            && (campoCodigo == null || texto(p, campoCodigo) == texto(datos, campoCodigo))
            && texto(p, "tipoPartida") == tipoPartida
            && texto(p, "idTipoVersion") == texto(datos, "idTipoVersion")
            && (idPais == "-1" || texto(perfil(p), "idPais") == idPais));
        filas = tipoPartida == "1" ? filas.OrderByDescending(valor) : filas.OrderBy(valor);

        List<object> lista = new List<object>();
        foreach (Dictionary<string, object> p in filas.Take(filasPorTabla))
        {
            Dictionary<string, object> jugador = perfil(p);
            Dictionary<string, object> fila = new Dictionary<string, object>();
            fila["nombre"] = texto(jugador, "nombre");
            fila["puntuacion"] = p["puntuacion"];
            if (tipo == "nivel")
                fila["dificultad"] = p["dificultad"];
            fila["indicador"] = texto(p, "idInstalacionDispositivo") == texto(datos, "idInstalacionDispositivo") ? "1" : "0";
            fila["idPais"] = jugador.ContainsKey("idPais") ? jugador["idPais"] : null;
            fila["colorPreferido"] = jugador.ContainsKey("colorPreferido") ? jugador["colorPreferido"] : null;
            lista.Add(fila);
        }
        return lista;
    }

    Dictionary<string, object> perfil(Dictionary<string, object> puntuacion)
    {
        return instalaciones.TryGetValue(texto(puntuacion, "idInstalacionDispositivo"), out var i) ? i : new Dictionary<string, object>();
    }

    static double valor(Dictionary<string, object> puntuacion)
    {
        return Convert.ToDouble(puntuacion["puntuacion"], CultureInfo.InvariantCulture);
    }

    static Dictionary<string, object> respuesta(string codigo, string descripcion)
    {
        return new Dictionary<string, object> { { "codigo", codigo }, { "descripcion", descripcion } };
    }

    static string texto(Dictionary<string, object> datos, string campo)
    {
        return datos.TryGetValue(campo, out object v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";
    }
}
