// Sustituto de Unity (no es Unity): Object, GameObject, Component, Behaviour y MonoBehaviour,
// con la jerarquía, los componentes, el ciclo de vida (que lleva Motor), las corrutinas, Invoke y SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: Object gives Unity-style equality, in which a destroyed
    /// object compares equal to null, and hands cloning to Clonador and destruction to Motor. Each
    /// GameObject holds its Transform and components in one list, and Motor keeps the list of
    /// objects. Activation, enabling, coroutines and SendMessage are handed to Motor, which makes
    /// the lifecycle calls.
    /// </summary>
    public class Object
    {
        string nombre = "";
        internal bool destruido;
        public virtual string name { get => nombre; set => nombre = value; }
        /// <summary>
        /// This ID comes from RuntimeHelpers.GetHashCode, which two live objects can share. In
        /// Unity, instance IDs stay unique while the objects exist.
        /// </summary>
        public int GetInstanceID() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        static bool EsNulo(Object o) => o is null || o.destruido;
        public static bool operator ==(Object a, Object b)
        {
            bool an = EsNulo(a), bn = EsNulo(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !EsNulo(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destruido;
        public override int GetHashCode() => GetInstanceID();
        public override string ToString() => name;

        public static Object Instantiate(Object original) => Clonador.Clonar(original, null, null, null);
        public static Object Instantiate(Object original, Vector3 posicion, Quaternion rotacion) => Clonador.Clonar(original, posicion, rotacion, null);
        public static Object Instantiate(Object original, Transform padre) => Clonador.Clonar(original, null, null, padre);
        public static T Instantiate<T>(T original) where T : Object => (T)Clonador.Clonar(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 posicion, Quaternion rotacion) where T : Object => (T)Clonador.Clonar(original, posicion, rotacion, null);
        public static T Instantiate<T>(T original, Vector3 posicion, Quaternion rotacion, Transform padre) where T : Object => (T)Clonador.Clonar(original, posicion, rotacion, padre);
        public static T Instantiate<T>(T original, Transform padre) where T : Object => (T)Clonador.Clonar(original, null, null, padre);

        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t) { if (!EsNulo(o)) Motor.ProgramarDestruccion(o, t); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go is not null) go.transform.root.gameObject.persistente = true;
        }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            if (typeof(GameObject).IsAssignableFrom(typeof(T)))
                return Motor.objetos.Where(g => g.activeInHierarchy).OfType<T>().ToArray();
            return Motor.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activoPropio = true;
        internal bool esAsset;       // prefab o recurso: fuera de la escena, sin ciclo de vida
        internal bool persistente;   // DontDestroyOnLoad (en la raíz)
        Transform transformActual;
        /// <summary>
        /// The tag is a plain field that accepts any string here. Unity's tag setter throws when
        /// the tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string nombre) : this(nombre, Array.Empty<Type>()) { }
        public GameObject(string nombre, params Type[] tipos)
        {
            name = nombre;
            bool rect = tipos.Contains(typeof(RectTransform));
            transformActual = rect ? new RectTransform() : new Transform();
            transformActual.gameObject = this;
            componentes.Add(transformActual);
            Motor.RegistrarObjeto(this);
            foreach (Type t in tipos) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        // copia sin registrar, para Instantiate
        internal GameObject(GameObject original)
        {
            name = original.name; tag = original.tag; layer = original.layer; activoPropio = original.activoPropio; esAsset = true;
            transformActual = original.transform is RectTransform ? new RectTransform() : new Transform();
            transformActual.gameObject = this;
            componentes.Add(transformActual);
        }

        public Transform transform => transformActual;
        public GameObject gameObject => this;
        public bool activeSelf => activoPropio;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformActual; t is not null; t = t.padre)
                    if (!t.gameObject.activoPropio) return false;
                return true;
            }
        }
        public bool isStatic;

        public void SetActive(bool valor)
        {
            if (activoPropio == valor) return;
            var antes = transform.Subarbol().Select(t => (t.gameObject, t.gameObject.activeInHierarchy)).ToList();
            activoPropio = valor;
            foreach (var (go, estaba) in antes)
            {
                bool ahora = go.activeInHierarchy;
                if (ahora == estaba) continue;
                foreach (Component c in go.componentes.ToList())
                    if (ahora) Motor.ActivarComponente(c); else Motor.DesactivarComponente(c, true);
            }
        }

        public Component AddComponent(Type tipo)
        {
            if (tipo == typeof(RectTransform))
            {
                if (transformActual is RectTransform r) return r;
                var nuevo = new RectTransform();
                nuevo.CopiarDe(transformActual);
                componentes[componentes.IndexOf(transformActual)] = nuevo;
                transformActual = nuevo;
                return nuevo;
            }
            foreach (RequireComponent req in tipo.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (r != null && GetComponent(r) is null) AddComponent(r);
            var c = (Component)Activator.CreateInstance(tipo, true);
            c.gameObject = this;
            componentes.Add(c);
            Motor.ComponenteAgregado(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c) && !c.destruido);
        public T GetComponent<T>() => (T)(object)componentes.FirstOrDefault(c => c is T && !c.destruido);
        public Component GetComponent(string tipo) => componentes.FirstOrDefault(c => c.GetType().Name == tipo && !c.destruido);
        public T[] GetComponents<T>() => componentes.Where(c => !c.destruido).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool inactivos) => GetComponentsInChildren<T>(inactivos).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool inactivos) =>
            transform.Subarbol().Where(t => inactivos || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.padre)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SendMessage(string metodo) => SendMessage(metodo, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string metodo, object valor) => SendMessage(metodo, valor, SendMessageOptions.RequireReceiver);
        public void SendMessage(string metodo, SendMessageOptions opciones) => SendMessage(metodo, null, opciones);
        public void SendMessage(string metodo, object valor, SendMessageOptions opciones)
        {
            bool recibido = false;
            foreach (Component c in componentes.ToList())
                if (c is MonoBehaviour mb && !c.destruido) recibido |= Motor.Llamar(mb, metodo, valor, true);
            if (!recibido && opciones == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + metodo + " has no receiver!");
        }

        public static GameObject Find(string nombre)
        {
            if (nombre.Contains('/'))
            {
                string[] partes = nombre.Trim('/').Split('/', 2);
                foreach (GameObject raiz in Motor.objetos.Where(g => g.transform.parent is null && g.name == partes[0] && g.activeInHierarchy))
                {
                    Transform t = raiz.transform.Find(partes[1]);
                    if (t is not null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Motor.objetos.FirstOrDefault(g => g.name == nombre && g.activeInHierarchy);
        }
        /// <summary>
        /// A tag that is not defined gives null here. Unity's FindGameObjectWithTag throws for such
        /// a tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Motor.objetos.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject go;
        internal bool despierto;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if (go is not null) go.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public Component GetComponent(Type tipo) => go.GetComponent(tipo);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool inactivos) => go.GetComponentInChildren<T>(inactivos);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool inactivos) => go.GetComponentsInChildren<T>(inactivos);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string metodo) => go.SendMessage(metodo);
        public void SendMessage(string metodo, object valor) => go.SendMessage(metodo, valor);
        public void SendMessage(string metodo, object valor, SendMessageOptions opciones) => go.SendMessage(metodo, valor, opciones);
    }

    public class Behaviour : Component
    {
        internal bool habilitado = true;
        internal bool enEnable;   // OnEnable llamado y sin OnDisable desde entonces
        internal bool iniciado;   // Start llamado
        public bool enabled
        {
            get => habilitado;
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (value) Motor.ActivarComponente(this); else Motor.DesactivarComponente(this, false);
            }
        }
        public bool isActiveAndEnabled => enEnable;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> corrutinas = new List<Coroutine>();
        internal readonly List<Invocacion> invocaciones = new List<Invocacion>();
        public bool useGUILayout = true;

        public static void print(object mensaje) => Debug.Log(mensaje);

        public Coroutine StartCoroutine(IEnumerator rutina) => Motor.IniciarCorrutina(this, rutina, null);
        public Coroutine StartCoroutine(string metodo) => StartCoroutine(metodo, null);
        public Coroutine StartCoroutine(string metodo, object valor)
        {
            var m = Motor.BuscarMetodo(GetType(), metodo, valor == null ? -1 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + metodo + "' couldn't be started!"); return null; }
            object r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { Motor.Convertir(valor, m.GetParameters()[0].ParameterType) } : null);
            return r is IEnumerator e ? Motor.IniciarCorrutina(this, e, metodo) : null;
        }
        public void StopCoroutine(string metodo) { foreach (var c in corrutinas.Where(c => c.nombre == metodo).ToList()) c.Detener(); }
        public void StopCoroutine(IEnumerator rutina) { foreach (var c in corrutinas.Where(c => c.raiz == rutina).ToList()) c.Detener(); }
        public void StopCoroutine(Coroutine corrutina) => corrutina?.Detener();
        public void StopAllCoroutines() { foreach (var c in corrutinas.ToList()) c.Detener(); }

        public void Invoke(string metodo, float tiempo) => invocaciones.Add(new Invocacion { metodo = metodo, momento = Time.time + tiempo });
    }

    internal class Invocacion
    {
        public string metodo;
        public float momento;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t2) { m_Type0 = t; m_Type1 = t2; }
        public RequireComponent(Type t, Type t2, Type t3) { m_Type0 = t; m_Type1 = t2; m_Type2 = t3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// These attribute constructors discard their arguments. Unity's attributes keep them in
    /// readonly fields: header, tooltip, min and max, minLines and maxLines, and height.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float a) { } }
}
