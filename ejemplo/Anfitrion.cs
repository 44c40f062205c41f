// La parte del anfitrión que toca al usuario: imprime las escenas que se abren y los textos que cambian, y aplica
// las órdenes de la entrada, una tras otra:
//   click <objeto>         invoca el onClick del botón (o cambia el Toggle) cuando el objeto está activo y habilitado
//   type <objeto> <texto>  escribe el texto en el InputField (en un Slider, fija el valor)
//   key <KeyCode>          pulsa una tecla durante un cuadro
//   wait <segundos>        deja pasar ese tiempo de juego
//   look <objeto>          imprime los textos que se ven dentro del objeto (los de un panel recién abierto)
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
        int cuadroCarga;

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

        static GameObject buscar(string nombre) =>
            GameObject.Find(nombre) ?? UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == nombre);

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
                    foreach (Text t in go.GetComponentsInChildren<Text>())
                        if (t.gameObject.activeInHierarchy) salida.WriteLine("[" + t.name + "] " + t.text);
                    return true;
                }
                case "key":
                    Motor.pulsarTecla((KeyCode)Enum.Parse(typeof(KeyCode), partes[1], true));
                    return true;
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
