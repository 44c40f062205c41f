// Sustituto de iTween (no es iTween): las llamadas que hace src (Hash, ValueTo con onupdate/oncomplete por nombre de
// método, RotateBy, Stop, StopByName, PathLength, PointOnPath, DrawPath), interpolando de verdad en el bucle de cuadros.
// Cada animación es un componente en el objeto destino, como en el original; escrito aquí desde sus llamadas.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart,
        easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo,
        easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce,
        easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }
    public enum LoopType { none, loop, pingPong }

    enum Clase { valor, rotacion }

    Clase clase;
    string nombre;
    float duracion = 1f, retraso, transcurrido;
    bool haciaAtras;
    EaseType suavizado = EaseType.easeOutExpo;
    LoopType bucle = LoopType.none;
    object desde, hasta;
    string alActualizar, alCompletar;
    GameObject destinoActualizar, destinoCompletar;
    object parametrosCompletar;
    Vector3 rotacionInicial, rotacionFinal;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return h;
    }

    static Hashtable Limpiar(Hashtable args)
    {
        var h = new Hashtable();
        foreach (DictionaryEntry e in args) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
        return h;
    }

    static iTween Crear(GameObject destino, Hashtable args, Clase clase)
    {
        args = Limpiar(args);
        var t = destino.AddComponent<iTween>();
        t.clase = clase;
        t.nombre = args["name"] as string;
        // Only time sets the length; a speed argument, which iTween turns into a time, is not
        // read.
        if (args.ContainsKey("time")) t.duracion = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("delay")) t.retraso = Convert.ToSingle(args["delay"]);
        if (args["easetype"] is EaseType e) t.suavizado = e;
        else if (args["easetype"] is string es && Enum.TryParse(es, true, out EaseType e2)) t.suavizado = e2;
        if (args["looptype"] is LoopType l) t.bucle = l;
        else if (args["looptype"] is string ls && Enum.TryParse(ls, true, out LoopType l2)) t.bucle = l2;
        t.alActualizar = args["onupdate"] as string;
        t.alCompletar = args["oncomplete"] as string;
        t.destinoActualizar = args["onupdatetarget"] as GameObject ?? destino;
        t.destinoCompletar = args["oncompletetarget"] as GameObject ?? destino;
        t.parametrosCompletar = args["oncompleteparams"];
        t.desde = args["from"];
        t.hasta = args["to"];
        return t;
    }

    public static void ValueTo(GameObject destino, Hashtable args) => Crear(destino, args, Clase.valor);

    public static void RotateBy(GameObject destino, Hashtable args)
    {
        iTween t = Crear(destino, args, Clase.rotacion);
        args = Limpiar(args);
        Vector3 cantidad = args["amount"] is Vector3 a ? a : Vector3.zero;
        if (args.ContainsKey("x")) cantidad.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) cantidad.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) cantidad.z = Convert.ToSingle(args["z"]);
        t.rotacionInicial = destino.transform.localEulerAngles;
        t.rotacionFinal = t.rotacionInicial + cantidad * 360f;
    }

    public static void Stop(GameObject destino)
    {
        foreach (iTween t in destino.GetComponents<iTween>()) Destroy(t);
    }

    public static void StopByName(string nombre)
    {
        foreach (iTween t in FindObjectsOfType<iTween>().Where(x => x.nombre == nombre)) Destroy(t);
    }

    void Update()
    {
        // Time.deltaTime is always used, with no ignoretimescale option as in iTween, so a
        // timeScale of 0 freezes every tween.
        if (retraso > 0) { retraso -= Time.deltaTime; return; }
        transcurrido += Time.deltaTime;
        float p = duracion > 0 ? Mathf.Clamp01(transcurrido / duracion) : 1f;
        Aplicar(Suavizar(haciaAtras ? 1f - p : p));
        if (p < 1f) return;
        switch (bucle)
        {
            case LoopType.loop: transcurrido = 0; break;
            case LoopType.pingPong: transcurrido = 0; haciaAtras = !haciaAtras; break;
            default:
                Destroy(this);
                if (!string.IsNullOrEmpty(alCompletar) && destinoCompletar)
                    destinoCompletar.SendMessage(alCompletar, parametrosCompletar, SendMessageOptions.DontRequireReceiver);
                break;
        }
    }

    void Aplicar(float f)
    {
        if (clase == Clase.rotacion)
        {
            transform.localEulerAngles = rotacionInicial + (rotacionFinal - rotacionInicial) * f;
            return;
        }
        object valor = desde switch
        {
            Vector3 a when hasta is Vector3 b => a + (b - a) * f,
            Vector2 a when hasta is Vector2 b => a + (b - a) * f,
            Color a when hasta is Color b => a + (b - a) * f,
            Rect a when hasta is Rect b => new Rect(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.width + (b.width - a.width) * f, a.height + (b.height - a.height) * f),
            _ => Convert.ToSingle(desde) + (Convert.ToSingle(hasta) - Convert.ToSingle(desde)) * f
        };
        if (!string.IsNullOrEmpty(alActualizar) && destinoActualizar)
            destinoActualizar.SendMessage(alActualizar, valor, SendMessageOptions.DontRequireReceiver);
    }

    float Suavizar(float t)
    {
        switch (suavizado)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2 - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: { float u = t - 1; return u * u * u + 1; }
            case EaseType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
            case EaseType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
            case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
            case EaseType.easeInExpo: return t == 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
            case EaseType.easeOutExpo: return t == 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
            case EaseType.easeInOutExpo:
                if (t == 0 || t == 1) return t;
                return t < 0.5f ? Mathf.Pow(2, 20 * t - 10) / 2 : (2 - Mathf.Pow(2, -20 * t + 10)) / 2;
            // Quart, quint, circ, back, bounce, elastic, spring and punch are not implemented and
            // run linear here, unlike iTween.
            default: return t;
        }
    }

    // ------------------------------------------------------------ rutas (curva de Catmull-Rom por los puntos)
    static Vector3[] Controles(Vector3[] puntos)
    {
        var c = new Vector3[puntos.Length + 2];
        Array.Copy(puntos, 0, c, 1, puntos.Length);
        c[0] = puntos[0] + (puntos[0] - puntos[Math.Min(1, puntos.Length - 1)]);
        int n = puntos.Length - 1;
        c[c.Length - 1] = puntos[n] + (puntos[n] - puntos[Math.Max(n - 1, 0)]);
        return c;
    }

    static Vector3 Interpolar(Vector3[] c, float porcentaje)
    {
        int secciones = c.Length - 3;
        if (secciones < 1) return c[1];
        porcentaje = Mathf.Clamp01(porcentaje);
        int actual = Math.Min((int)Math.Floor(porcentaje * secciones), secciones - 1);
        float u = porcentaje * secciones - actual;
        Vector3 a = c[actual], b = c[actual + 1], d1 = c[actual + 2], d = c[actual + 3];
        return .5f * ((-a + 3f * b - 3f * d1 + d) * (u * u * u) + (2f * a - 5f * b + 4f * d1 - d) * (u * u) + (-a + d1) * u + 2f * b);
    }

    public static Vector3 PointOnPath(Transform[] ruta, float porcentaje) => PointOnPath(ruta.Select(t => t.position).ToArray(), porcentaje);
    public static Vector3 PointOnPath(Vector3[] ruta, float porcentaje) => Interpolar(Controles(ruta), porcentaje);

    public static float PathLength(Transform[] ruta) => PathLength(ruta.Select(t => t.position).ToArray());
    public static float PathLength(Vector3[] ruta)
    {
        Vector3[] c = Controles(ruta);
        int muestras = ruta.Length * 20;
        float largo = 0;
        Vector3 anterior = Interpolar(c, 0);
        for (int i = 1; i <= muestras; i++)
        {
            Vector3 p = Interpolar(c, i / (float)muestras);
            largo += Vector3.Distance(anterior, p);
            anterior = p;
        }
        return largo;
    }

    /// <summary>
    /// These draw nothing, whereas iTween draws the path as gizmos.
    /// </summary>
    public static void DrawPath(Transform[] ruta) { }
    public static void DrawPath(Transform[] ruta, Color color) { }
}
