// La parte del anfitrión que toca al usuario: imprime las escenas que se abren y los textos que cambian, y aplica
// las órdenes de la entrada, una tras otra:
//   click <objeto>         invoca el onClick del botón (o cambia el Toggle) cuando el objeto está activo y habilitado
//   type <objeto> <texto>  escribe el texto en el InputField (en un Slider, fija el valor)
//   key <KeyCode>          pulsa una tecla durante un cuadro
//   axis <eje> <valor>     fija un eje del Input Manager (P1-Horizontal…); queda así hasta la siguiente orden del eje
//   button <botón>         pulsa un botón del Input Manager (P2-Respuesta-01…) durante un cuadro
//   swipe <x1> <y1> <x2> <y2>  un dedo toca la pantalla en (x1, y1) y se desliza hasta soltarla en (x2, y2), en píxeles
//                          desde abajo a la izquierda (1280x720); un cuadro por fase: empieza, se mueve, termina
//   trigger <objeto> [n]   el corredor del jugador n (1 si falta) entra en ese activador: le envía OnTriggerEnter con el
//                          colisionador del corredor (aquí no hay física que lo haga; p. ej. los avisos del tutorial), u
//                          OnCollisionEnter si el colisionador del objeto no es trigger (los bloques)
//   wait <segundos>        deja pasar ese tiempo de juego
//   look <objeto>          imprime los textos que se ven dentro del objeto (los de un panel recién abierto); en un
//                          panel sin textos, el color de cada imagen (los iconos de la verificación de controles); en
//                          un objeto sin textos ni imágenes (un corredor), su posición
// Una orden cuyo objeto aún no está en la escena espera a que aparezca (hasta 60 s de juego).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public class Anfitrion
    {
        public readonly ConcurrentQueue<string> ordenes = new ConcurrentQueue<string>();
        public volatile bool finEntrada;
        readonly TextWriter salida;
        readonly System.Collections.Generic.Dictionary<Slider, int> decimos = new System.Collections.Generic.Dictionary<Slider, int>();
        string ordenActual;
        float esperaHasta = -1, limiteOrden;
        int cuadroCarga, faseToque;

        public Anfitrion(TextWriter salida)
        {
            this.salida = salida;
            Motor.alCargarEscena += e => { salida.WriteLine("== escena: " + e + " =="); cuadroCarga = Time.frameCount; };
            Motor.alCambiarTexto += t => { if (t.gameObject.activeInHierarchy) salida.WriteLine("[" + t.name + "] " + t.text); };
            // las barras se muestran cada 10 %
            Motor.alCambiarDeslizador += s =>
            {
                int decimo = (int)(s.normalizedValue * 10 + 1e-4f);
                decimos.TryGetValue(s, out int antes);
                decimos[s] = decimo;
                if (s.gameObject.activeInHierarchy && decimo != antes) salida.WriteLine("[" + s.name + "] " + (decimo * 10) + " %");
            };
        }

        public void iniciar(string escena)
        {
            Escenario.registrarTodas();
            Motor.cargarEscena(escena);
        }

        public int correr(int frames, bool tiempoReal)
        {
            int n = 0;
            var reloj = System.Diagnostics.Stopwatch.StartNew();
            while (!Motor.salir && n < frames)
            {
                aplicarOrdenes();
                Motor.avanzarFrame();
                n++;
                if (tiempoReal)
                {
                    int resto = (int)(n * Motor.pasoFrame * 1000 - reloj.ElapsedMilliseconds);
                    if (resto > 0) System.Threading.Thread.Sleep(resto);
                }
            }
            return n;
        }

        void aplicarOrdenes()
        {
            // el usuario actúa sobre una escena ya mostrada: no antes de su primer cuadro (sus Start)
            if (Time.frameCount == cuadroCarga) return;
            while (true)
            {
                if (ordenActual == null)
                {
                    if (!ordenes.TryDequeue(out ordenActual)) return;
                    ordenActual = ordenActual.Trim();
                    limiteOrden = Time.unscaledTime + 60f;
                    esperaHasta = -1;
                    if (ordenActual.Length == 0 || ordenActual.StartsWith("#")) { ordenActual = null; continue; }
                }
                if (!aplicar(ordenActual))
                {
                    if (Time.unscaledTime < limiteOrden) return;
                    salida.WriteLine("(no se pudo: " + ordenActual + ")");
                }
                ordenActual = null;
                return; // una orden por cuadro, como un usuario: la siguiente ya ve lo que hizo esta
            }
        }

        // Devuelve false si la orden aún no se puede aplicar.
        bool aplicar(string orden)
        {
            string[] partes = orden.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            switch (partes[0])
            {
                case "click":
                {
                    GameObject go = GameObject.Find(partes[1]);
                    if (go == null) return false;
                    var sel = go.GetComponent<Selectable>();
                    if (sel != null && !sel.interactable) return false;
                    Motor.clic(go);
                    return true;
                }
                case "type":
                {
                    GameObject go = GameObject.Find(partes[1]);
                    Slider deslizador = go == null ? null : go.GetComponent<Slider>();
                    if (deslizador != null && deslizador.interactable) { deslizador.value = float.Parse(partes[2], System.Globalization.CultureInfo.InvariantCulture); return true; }
                    InputField campo = go == null ? null : go.GetComponent<InputField>();
                    if (campo == null) return false;
                    campo.text = partes.Length > 2 ? partes[2] : "";
                    campo.onEndEdit.Invoke(campo.text);
                    return true;
                }
                case "look":
                {
                    GameObject go = GameObject.Find(partes[1]);
                    if (go == null) return false;
                    Text[] textos = go.GetComponentsInChildren<Text>();
                    foreach (Text t in textos)
                        if (t.gameObject.activeInHierarchy) salida.WriteLine("[" + t.name + "] " + t.text);
                    // un panel sin textos (solo iconos) muestra el color de cada imagen; un objeto sin ninguno (un corredor),
                    // su posición
                    Image[] imagenes = go.GetComponentsInChildren<Image>();
                    if (textos.Length == 0)
                        foreach (Image i in imagenes)
                            salida.WriteLine(FormattableString.Invariant($"[{i.name}] color {i.color.r:0.##} {i.color.g:0.##} {i.color.b:0.##}"));
                    Vector3 p = go.transform.position;
                    if (textos.Length + imagenes.Length == 0) salida.WriteLine(FormattableString.Invariant($"[{go.name}] posición {p.x:0.##} {p.y:0.##} {p.z:0.##}"));
                    return true;
                }
                case "key":
                    Motor.pulsarTecla((KeyCode)Enum.Parse(typeof(KeyCode), partes[1], true));
                    return true;
                case "axis":
                    Motor.fijarEje(partes[1], float.Parse(partes[2], System.Globalization.CultureInfo.InvariantCulture));
                    return true;
                case "button":
                    Motor.pulsarBoton(partes[1]);
                    return true;
                case "swipe":
                {
                    float[] v = partes.Skip(1).SelectMany(p => p.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Select(p => float.Parse(p, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    Vector2 desde = new Vector2(v[0], v[1]), hasta = new Vector2(v[2], v[3]);
                    // el primer movimiento se informa aún en el punto de partida
                    TouchPhase fase = faseToque == 0 ? TouchPhase.Began : faseToque == 3 ? TouchPhase.Ended : TouchPhase.Moved;
                    Motor.fijarToques(new Touch { position = faseToque < 2 ? desde : hasta, deltaPosition = faseToque == 2 ? hasta - desde : Vector2.zero, phase = fase });
                    faseToque = (faseToque + 1) % 4;
                    return faseToque == 0;
                }
                case "trigger":
                {
                    GameObject go = GameObject.Find(partes[1]);
                    GameObject grupo = GameObject.Find("GrupoJugador-" + (partes.Length > 2 ? int.Parse(partes[2]) : 1).ToString("00"));
                    if (go == null || grupo == null) return false;
                    Motor.iniciarPendientes();   // como en click: los Start del cuadro corren antes
                    Collider corredor = grupo.GetComponentInChildren<Competidor>().GetComponent<Collider>(), propio = go.GetComponent<Collider>();
                    if (propio != null && !propio.isTrigger) go.SendMessage("OnCollisionEnter", new Collision(corredor));
                    else go.SendMessage("OnTriggerEnter", corredor);
                    return true;
                }
                case "wait":
                    if (esperaHasta < 0) esperaHasta = Time.unscaledTime + float.Parse(partes[1], System.Globalization.CultureInfo.InvariantCulture);
                    limiteOrden = esperaHasta + 1;
                    return Time.unscaledTime >= esperaHasta;
                default:
                    salida.WriteLine("(orden desconocida: " + orden + ")");
                    return true;
            }
        }
    }
}
