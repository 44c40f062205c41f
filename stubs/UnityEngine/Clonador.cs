// Sustituto de Unity (no es Unity): Instantiate. Copia un GameObject con sus componentes e hijos; de cada componente
// copia los campos que Unity serializa (públicos o [SerializeField]), con las listas y las clases [Serializable]
// copiadas en profundidad, y las referencias a objetos de la copia apuntando a la copia.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Clonador
    {
        static readonly Assembly motor = typeof(Object).Assembly;
        static readonly MethodInfo copiaSuperficial = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clonar(Object original, Vector3? posicion, Quaternion? rotacion, Transform padre)
        {
            if (original is GameObject go) return ClonarObjeto(go, posicion, rotacion, padre);
            if (original is Component c)
            {
                var mapa = new Dictionary<Object, Object>();
                ClonarObjeto(c.gameObject, posicion, rotacion, padre, mapa);
                return mapa[c];
            }
            // Any other Object, such as a ScriptableObject, is copied shallowly with
            // MemberwiseClone, so its list and reference-type fields stay shared with the
            // original; Unity copies serialized fields into independent values.
            var copia = (Object)copiaSuperficial.Invoke(original, null);
            copia.destruido = false;
            copia.name = original.name + "(Clone)";
            return copia;
        }

        static GameObject ClonarObjeto(GameObject original, Vector3? posicion, Quaternion? rotacion, Transform padre, Dictionary<Object, Object> mapa = null)
        {
            mapa ??= new Dictionary<Object, Object>();
            GameObject raiz = CopiarArbol(original, mapa);
            raiz.name = original.name + "(Clone)";
            foreach (var par in mapa.ToList())
                if (par.Key is Component co) CopiarCampos(co, (Component)par.Value, mapa);
            if (padre is not null)
            {
                raiz.transform.padre = padre;
                padre.hijos.Add(raiz.transform);
            }
            if (posicion.HasValue) raiz.transform.position = posicion.Value;
            if (rotacion.HasValue) raiz.transform.rotation = rotacion.Value;
            bool asset = padre is not null && padre.root.gameObject.esAsset;
            var arbol = raiz.transform.Subarbol().ToList();
            foreach (Transform t in arbol)
            {
                t.gameObject.esAsset = true;
                if (!asset) { t.gameObject.esAsset = false; Motor.objetos.Add(t.gameObject); }
            }
            if (!asset)
                foreach (Transform t in arbol)
                    foreach (Component c in t.gameObject.componentes.ToList())
                        if (!(c is Transform)) Motor.ComponenteAgregado(c);
            return raiz;
        }

        static GameObject CopiarArbol(GameObject o, Dictionary<Object, Object> mapa)
        {
            var n = new GameObject(o);
            mapa[o] = n;
            mapa[o.transform] = n.transform;
            foreach (Component c in o.componentes)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = n;
                n.componentes.Add(nc);
                mapa[c] = nc;
            }
            foreach (Transform h in o.transform.hijos)
            {
                GameObject nh = CopiarArbol(h.gameObject, mapa);
                nh.transform.padre = n.transform;
                n.transform.hijos.Add(nh.transform);
            }
            return n;
        }

        static void CopiarCampos(Component origen, Component destino, Dictionary<Object, Object> mapa)
        {
            if (origen is Transform to)
            {
                var td = (Transform)destino;
                td.localPosition = to.localPosition; td.localRotation = to.localRotation; td.localScale = to.localScale;
            }
            if (origen is Behaviour bo) ((Behaviour)destino).habilitado = bo.habilitado;
            for (Type t = origen.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.FieldType.IsValueType) continue;
                    if (t.Assembly != motor && !Serializado(f)) continue;
                    // Readonly list fields get their contents copied into the destination's own
                    // list; Unity does not serialize readonly fields, so its copy keeps whatever
                    // the constructor put there.
                    if (f.IsInitOnly) { CopiarContenido(f.GetValue(origen), f.GetValue(destino), mapa); continue; }
                    f.SetValue(destino, CopiarValor(f.GetValue(origen), mapa, 0));
                }
        }

        static bool Serializado(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))
            && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !(f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>));

        static void CopiarContenido(object origen, object destino, Dictionary<Object, Object> mapa)
        {
            if (origen is IList lo && destino is IList ld && !ld.IsFixedSize)
            {
                ld.Clear();
                foreach (object x in lo) ld.Add(CopiarValor(x, mapa, 1));
            }
        }

        static object CopiarValor(object v, Dictionary<Object, Object> mapa, int profundidad)
        {
            switch (v)
            {
                case null: return null;
                case Object u: return mapa.TryGetValue(u, out Object m) ? m : u;
                case string _: return v;
                case Events.UnityEventBase e: return e.Copiar();
                case Delegate _: return v;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopiarValor(a.GetValue(i), mapa, profundidad + 1), i);
                    return na;
            }
            Type t = v.GetType();
            if (t.IsValueType) return v;
            if (profundidad > 10) return v;
            if (v is IList lista && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object x in lista) nl.Add(CopiarValor(x, mapa, profundidad + 1));
                return nl;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false))
            {
                // Nested [Serializable] objects get every instance field copied here, including
                // private unmarked and [NonSerialized] ones; Unity copies only the fields it
                // serializes.
                object n = RuntimeHelpers.GetUninitializedObject(t);
                for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, CopiarValor(f.GetValue(v), mapa, profundidad + 1));
                return n;
            }
            return v;
        }
    }
}
