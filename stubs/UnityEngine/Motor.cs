// Sustituto de Unity (no es Unity): el motor que hace la parte del anfitrión. Lleva la escena (objetos y componentes),
// el ciclo de vida (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), las corrutinas,
// Invoke, la destrucción al final del cuadro y la carga de escenas, que construye en código el constructor
// que el anfitrión registró para cada nombre. No dibuja, no suena y no simula física.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        // Ajustes del anfitrión
        public static float pasoFrame = 0.02f;
        public static TextWriter registro;                       // Debug.Log (null: no se escribe)
        public static TextWriter registroErrores = Console.Error; // errores de los scripts
        public static readonly List<string> errores = new List<string>();
        public static event Action<string> alCargarEscena;
        public static event Action<UI.Text> alCambiarTexto;
        public static event Action<UI.Slider> alCambiarDeslizador;
        public static bool salir;

        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<MonoBehaviour> comportamientos = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> corrutinas = new List<Coroutine>();
        static readonly Dictionary<string, Action> constructores = new Dictionary<string, Action>();
        static readonly List<(Object obj, float momento)> porDestruir = new List<(Object, float)>();
        static readonly List<Component> pendientesDespertar = new List<Component>();
        static bool cargando;
        static float acumuladorFijo;
        internal static string escenaActual = "";
        internal static string escenaPendiente;

        static Motor()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public static string escena => escenaActual;

        public static void registrarEscena(string nombre, Action constructor) => constructores[nombre] = constructor;

        // Deja el motor como recién arrancado: sin objetos (ni los persistentes), en el tiempo 0 y sin entrada.
        public static void reiniciar()
        {
            foreach (GameObject go in objetos.Where(g => g.transform.parent is null).ToList()) DestruirAhora(go);
            objetos.Clear(); comportamientos.Clear(); corrutinas.Clear(); porDestruir.Clear(); pendientesDespertar.Clear();
            constructores.Clear(); Resources.recursos.Clear();
            escenaActual = ""; escenaPendiente = null; salir = false; errores.Clear(); acumuladorFijo = 0;
            Time.Reiniciar(); Input.Reiniciar(); PlayerPrefs.Recargar();
            UI.Text.silenciar = false;
            EventSystems.EventSystem.current = null;
        }

        // Carga la escena en el acto (el anfitrión la usa para la primera escena).
        public static void cargarEscena(string nombre)
        {
            if (!constructores.TryGetValue(nombre, out Action constructor))
            {
                Error("Scene '" + nombre + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objetos.Where(g => g.transform.parent is null && !g.persistente).ToList()) DestruirAhora(go);
            porDestruir.RemoveAll(p => p.obj.destruido);
            escenaActual = nombre;
            Time.timeSinceLevelLoad = 0;
            alCargarEscena?.Invoke(nombre);
            cargando = true;
            try { constructor(); }
            finally { cargando = false; }
            var pendientes = pendientesDespertar.ToList();
            pendientesDespertar.Clear();
            foreach (Component c in pendientes)
                if (!c.destruido && !c.gameObject.esAsset && c.gameObject.activeInHierarchy) ActivarComponente(c);
        }

        // Un cuadro del bucle de juego.
        public static void avanzarFrame()
        {
            Time.Avanzar(pasoFrame);
            iniciarPendientes();
            if (Time.fixedDeltaTime > 0)
            {
                acumuladorFijo += Time.deltaTime;
                // Unity caps a frame's delta at its maximum allowed timestep, which limits how
                // many FixedUpdate steps one frame runs; this loop has no such cap.
                while (acumuladorFijo >= Time.fixedDeltaTime)
                {
                    acumuladorFijo -= Time.fixedDeltaTime;
                    foreach (MonoBehaviour b in comportamientos.ToList())
                        if (b.enEnable && b.iniciado && !b.destruido) Llamar(b, "FixedUpdate", null, false);
                }
            }
            foreach (MonoBehaviour b in comportamientos.ToList())
                if (b.enEnable && b.iniciado && !b.destruido) Llamar(b, "Update", null, false);
            foreach (MonoBehaviour b in comportamientos.ToList())
                foreach (Invocacion inv in b.invocaciones.Where(i => i.momento <= Time.time).ToList())
                {
                    if (b.destruido) break;
                    b.invocaciones.Remove(inv);
                    Llamar(b, inv.metodo, null, false);
                }
            AvanzarCorrutinas(false);
            foreach (MonoBehaviour b in comportamientos.ToList())
                if (b.enEnable && b.iniciado && !b.destruido) Llamar(b, "LateUpdate", null, false);
            AvanzarCorrutinas(true);
            foreach (var p in porDestruir.Where(p => p.momento <= Time.time).ToList())
            {
                porDestruir.Remove(p);
                if (!p.obj.destruido) DestruirAhora(p.obj);
            }
            if (escenaPendiente != null)
            {
                string e = escenaPendiente;
                escenaPendiente = null;
                cargarEscena(e);
            }
            Input.FinDeFrame();
        }

        // Start de los comportamientos habilitados que aún no lo corrieron (antes de cualquier Update, clic o trigger del
        // cuadro).
        public static void iniciarPendientes()
        {
            foreach (MonoBehaviour b in comportamientos.ToList())
                if (b.enEnable && !b.iniciado && !b.destruido) { b.iniciado = true; Llamar(b, "Start", null, false); }
        }

        // Corre cuadros hasta que el programa sale o pasa el límite; devuelve los cuadros corridos.
        public static int ejecutar(int limiteFrames)
        {
            int n = 0;
            while (!salir && n < limiteFrames) { avanzarFrame(); n++; }
            return n;
        }

        // Corre cuadros hasta que se cumple la condición o pasa el límite; devuelve si se cumplió.
        public static bool ejecutarHasta(Func<bool> condicion, int limiteFrames)
        {
            for (int n = 0; n < limiteFrames && !salir; n++)
            {
                if (condicion()) return true;
                avanzarFrame();
            }
            return condicion();
        }

        // Un prefab: objeto fuera de la escena, sin ciclo de vida, que Instantiate copia a la escena.
        public static GameObject crearPrefab(string nombre, params Type[] tipos)
        {
            var go = new GameObject(nombre);
            ConvertirEnAsset(go);
            foreach (Type t in tipos) go.AddComponent(t);
            return go;
        }

        internal static void ConvertirEnAsset(GameObject go)
        {
            foreach (Transform s in go.transform.Subarbol())
            {
                s.gameObject.esAsset = true;
                objetos.Remove(s.gameObject);
                foreach (Component c in s.gameObject.componentes)
                {
                    pendientesDespertar.Remove(c);
                    if (c is MonoBehaviour mb) comportamientos.Remove(mb);
                }
            }
        }

        // ---------------------------------------------------------------- entrada del anfitrión
        public static void pulsarTecla(KeyCode tecla) => Input.Pulsar(tecla);
        public static void fijarEje(string eje, float valor) => Input.ejes[eje] = valor;
        public static void pulsarBoton(string boton) => Input.PulsarBoton(boton);
        public static void fijarToques(params Touch[] toques) => Input.toquesActuales = toques;

        // Un clic del usuario sobre un objeto de la interfaz.
        public static bool clic(GameObject go)
        {
            // The click goes straight to the object without a raycast, so objects covering it or a
            // disabled raycast target do not stop it, as they would with Unity's EventSystem.
            if (go is null || !go.activeInHierarchy) return false;
            iniciarPendientes();   // en Unity el EventSystem procesa el clic en su Update, después de los Start del cuadro
            EventSystems.EventSystem.current ??= new EventSystems.EventSystem();
            EventSystems.EventSystem.current.currentSelectedGameObject = go;
            var datos = new EventSystems.PointerEventData(EventSystems.EventSystem.current) { pointerPress = go };
            foreach (var h in go.GetComponents<EventSystems.IPointerDownHandler>()) h.OnPointerDown(datos);
            foreach (var h in go.GetComponents<EventSystems.IPointerUpHandler>()) h.OnPointerUp(datos);
            foreach (var h in go.GetComponents<EventSystems.IPointerClickHandler>()) h.OnPointerClick(datos);
            var sel = go.GetComponent<UI.Selectable>();
            if (sel != null && (!sel.interactable || !sel.enabled)) return false;
            if (sel is UI.Button b) b.onClick.Invoke();
            else if (sel is UI.Toggle t)
            {
                if (!t.isOn || t.group == null || t.group.allowSwitchOff) t.isOn = !t.isOn;
            }
            return true;
        }

        // ---------------------------------------------------------------- interno
        internal static void Error(string mensaje)
        {
            errores.Add(mensaje);
            registroErrores?.WriteLine(mensaje);
        }

        internal static void RegistrarObjeto(GameObject go) => objetos.Add(go);
        internal static void AvisarTexto(UI.Text t) => alCambiarTexto?.Invoke(t);
        internal static void AvisarDeslizador(UI.Slider s) => alCambiarDeslizador?.Invoke(s);

        internal static void ComponenteAgregado(Component c)
        {
            if (c.gameObject.esAsset) return;
            if (c is MonoBehaviour mb) comportamientos.Add(mb);
            if (cargando) pendientesDespertar.Add(c);
            else if (c.gameObject.activeInHierarchy) ActivarComponente(c);
        }

        internal static void ActivarComponente(Component c)
        {
            if (c.destruido || c.gameObject.esAsset || !c.gameObject.activeInHierarchy) return;
            if (cargando) { if (!pendientesDespertar.Contains(c)) pendientesDespertar.Add(c); return; }
            if (!c.despierto)
            {
                c.despierto = true;
                if (c is MonoBehaviour mb) Llamar(mb, "Awake", null, false);
            }
            if (c is Behaviour b && b.enabled && !b.enEnable && !c.destruido && c.gameObject.activeInHierarchy)
            {
                b.enEnable = true;
                if (c is MonoBehaviour mb) Llamar(mb, "OnEnable", null, false);
            }
        }

        internal static void DesactivarComponente(Component c, bool porObjeto)
        {
            if (c is Behaviour b && b.enEnable)
            {
                b.enEnable = false;
                if (c is MonoBehaviour mb) Llamar(mb, "OnDisable", null, false);
            }
            if (porObjeto && c is MonoBehaviour m) m.StopAllCoroutines();
        }

        internal static void CambioDePadre(Transform t, bool activoAntes)
        {
            GameObject go = t.gameObject;
            bool asset = t.root.gameObject.esAsset;
            if (asset && !go.esAsset) { ConvertirEnAsset(go); return; }
            if (!asset && go.esAsset)
            {
                foreach (Transform s in t.Subarbol())
                {
                    s.gameObject.esAsset = false;
                    objetos.Add(s.gameObject);
                    foreach (Component c in s.gameObject.componentes)
                    {
                        if (c is MonoBehaviour mb) comportamientos.Add(mb);
                        ActivarComponente(c);
                    }
                }
                return;
            }
            bool ahora = go.activeInHierarchy;
            if (asset || ahora == activoAntes) return;
            foreach (Transform s in t.Subarbol())
                foreach (Component c in s.gameObject.componentes.ToList())
                    if (ahora) ActivarComponente(c); else DesactivarComponente(c, true);
        }

        internal static void ProgramarDestruccion(Object o, float t) => porDestruir.Add((o, Time.time + t));

        /// <summary>
        /// Passing a Transform does nothing here; Unity also refuses it, but logs an error that the
        /// Transform component can't be destroyed.
        /// </summary>
        internal static void DestruirAhora(Object o)
        {
            if (o.destruido) return;
            if (o is GameObject go)
            {
                var arbol = go.transform.Subarbol().ToList();
                foreach (Transform t in arbol)
                    foreach (Component c in t.gameObject.componentes.ToList()) DesactivarComponente(c, true);
                foreach (Transform t in arbol)
                {
                    foreach (Component c in t.gameObject.componentes.ToList())
                    {
                        if (c is MonoBehaviour mb && c.despierto) Llamar(mb, "OnDestroy", null, false);
                        c.destruido = true;
                        if (c is MonoBehaviour m) { comportamientos.Remove(m); m.invocaciones.Clear(); }
                    }
                    t.gameObject.destruido = true;
                    objetos.Remove(t.gameObject);
                }
                go.transform.padre?.hijos.Remove(go.transform);
                go.transform.padre = null;
            }
            else if (o is Component c && c is not Transform)
            {
                DesactivarComponente(c, true);
                if (c is MonoBehaviour mb && c.despierto) Llamar(mb, "OnDestroy", null, false);
                c.destruido = true;
                c.gameObject.componentes.Remove(c);
                if (c is MonoBehaviour m) { comportamientos.Remove(m); m.invocaciones.Clear(); }
            }
            else if (o is not Component) o.destruido = true;
        }

        // ---------------------------------------------------------------- mensajes por reflexión
        static readonly Dictionary<(Type, string, int), MethodInfo> cacheMetodos = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo BuscarMetodo(Type tipo, string nombre, int parametros)
        {
            var llave = (tipo, nombre, parametros);
            if (cacheMetodos.TryGetValue(llave, out MethodInfo m)) return m;
            var candidatos = new List<MethodInfo>();
            for (Type t = tipo; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                candidatos.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == nombre && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition));
            m = parametros == 1
                ? candidatos.FirstOrDefault(x => x.GetParameters().Length == 1) ?? candidatos.FirstOrDefault()
                : candidatos.FirstOrDefault(x => x.GetParameters().Length == 0) ?? candidatos.FirstOrDefault();
            cacheMetodos[llave] = m;
            return m;
        }

        internal static object Convertir(object valor, Type tipo)
        {
            if (valor == null) return tipo.IsValueType ? Activator.CreateInstance(tipo) : null;
            if (tipo.IsInstanceOfType(valor)) return valor;
            if (tipo.IsEnum) return Enum.ToObject(tipo, valor);
            if (valor is IConvertible) return Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
            return valor;
        }

        // Llama un mensaje de Unity; devuelve si el componente lo tiene.
        internal static bool Llamar(MonoBehaviour mb, string metodo, object valor, bool conValor)
        {
            MethodInfo m = BuscarMetodo(mb.GetType(), metodo, conValor ? 1 : 0);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object r = m.Invoke(mb, ps.Length == 1 ? new[] { Convertir(valor, ps[0].ParameterType) } : null);
                if (r is IEnumerator e) IniciarCorrutina(mb, e, metodo);
            }
            catch (TargetInvocationException ex) { Error(mb.GetType().Name + "." + metodo + ": " + ex.InnerException); }
            catch (Exception ex) { Error(mb.GetType().Name + "." + metodo + ": " + ex); }
            return true;
        }

        // ---------------------------------------------------------------- corrutinas
        internal static Coroutine IniciarCorrutina(MonoBehaviour duenio, IEnumerator rutina, string nombre)
        {
            if (rutina == null) return null;
            var c = new Coroutine { duenio = duenio, raiz = rutina, nombre = nombre };
            c.pila.Push(rutina);
            if (!duenio.gameObject.activeInHierarchy)
            {
                Error("Coroutine couldn't be started because the the game object '" + duenio.name + "' is inactive!");
                c.terminada = true;
                return c;
            }
            duenio.corrutinas.Add(c);
            corrutinas.Add(c);
            Paso(c);
            return c;
        }

        static void Paso(Coroutine c)
        {
            while (!c.terminada)
            {
                IEnumerator e = c.pila.Peek();
                bool sigue;
                try { sigue = e.MoveNext(); }
                catch (Exception ex) { Error(c.duenio.GetType().Name + " (corrutina " + c.nombre + "): " + ex); c.Detener(); return; }
                if (c.terminada) return;
                if (!sigue)
                {
                    c.pila.Pop();
                    if (c.pila.Count == 0) { c.Detener(); return; }
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator sub && y is not CustomYieldInstruction) { c.pila.Push(sub); continue; }
                c.espera = y;
                c.frame = Time.frameCount;
                if (y is WaitForSeconds w) c.hasta = Time.time + w.segundos;
                if (y is WaitForSecondsRealtime wr) c.hasta = Time.realtimeSinceStartup + wr.segundos;
                return;
            }
        }

        static void AvanzarCorrutinas(bool finDeFrame)
        {
            foreach (Coroutine c in corrutinas.ToList())
            {
                if (c.terminada || c.duenio.destruido) { corrutinas.Remove(c); continue; }
                if (c.frame >= Time.frameCount && !(finDeFrame && c.espera is WaitForEndOfFrame)) continue;
                if ((c.espera is WaitForEndOfFrame) != finDeFrame) continue;
                if (!Lista(c)) continue;
                Paso(c);
            }
        }

        static bool Lista(Coroutine c)
        {
            switch (c.espera)
            {
                case WaitForSeconds _: return Time.time >= c.hasta;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= c.hasta;
                case CustomYieldInstruction ci: ci.Esperar(); return !ci.keepWaiting;
                case Coroutine otra: return otra.terminada;
                default: return true;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour duenio;
        internal string nombre;
        internal IEnumerator raiz;
        internal readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
        internal object espera;
        internal float hasta;
        internal int frame;
        internal bool terminada;
        internal void Detener()
        {
            terminada = true;
            duenio.corrutinas.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float segundos;
        public WaitForSeconds(float segundos) { this.segundos = segundos; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Nothing here treats this yield specially, so it resumes like a yield of null on the next
    /// frame's pass after Update, not after FixedUpdate as in Unity.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
        internal virtual void Esperar() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal float segundos;
        public WaitForSecondsRealtime(float segundos) { this.segundos = segundos; }
        /// <summary>
        /// Always false; the wait is timed by the engine through realtimeSinceStartup instead, so
        /// code reading keepWaiting directly sees it finished at once, unlike Unity, where it stays
        /// true until the time has passed.
        /// </summary>
        public override bool keepWaiting => false;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> condicion;
        public WaitUntil(Func<bool> condicion) { this.condicion = condicion; }
        public override bool keepWaiting => !condicion();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> condicion;
        public WaitWhile(Func<bool> condicion) { this.condicion = condicion; }
        public override bool keepWaiting => condicion();
    }
}
