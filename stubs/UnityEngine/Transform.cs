// Sustituto de Unity (no es Unity): Transform y RectTransform, con padre e hijos, búsqueda por nombre o ruta "a/b",
// y posición, rotación y escala locales relativas al padre.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        Vector3 posLocal = Vector3.zero;
        Quaternion rotLocal = Quaternion.identity;
        Vector3 escLocal = Vector3.one;

        internal void CopiarDe(Transform otro)
        {
            gameObject = otro.gameObject;
            padre = otro.padre;
            if (padre is not null) padre.hijos[padre.hijos.IndexOf(otro)] = this;
            hijos.AddRange(otro.hijos);
            foreach (Transform h in hijos) h.padre = this;
            posLocal = otro.posLocal; rotLocal = otro.rotLocal; escLocal = otro.escLocal;
        }

        internal IEnumerable<Transform> Subarbol()
        {
            yield return this;
            foreach (Transform h in hijos.ToList())
                foreach (Transform t in h.Subarbol()) yield return t;
        }

        public Transform parent { get => padre; set => SetParent(value, true); }
        public Transform root { get { Transform t = this; while (t.padre is not null) t = t.padre; return t; } }
        public int childCount => hijos.Count;
        public Transform GetChild(int i) => hijos[i];
        public int GetSiblingIndex() => padre is null ? 0 : padre.hijos.IndexOf(this);
        public IEnumerator GetEnumerator() => hijos.ToList().GetEnumerator();
        public bool IsChildOf(Transform otro) { for (Transform t = this; t is not null; t = t.padre) if (t == otro) return true; return false; }

        public void SetParent(Transform nuevo) => SetParent(nuevo, true);
        public void SetParent(Transform nuevo, bool mantenerMundo)
        {
            if (ReferenceEquals(nuevo, padre)) return;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 esc = lossyScale;
            bool activoAntes = gameObject.activeInHierarchy;
            padre?.hijos.Remove(this);
            padre = nuevo;
            nuevo?.hijos.Add(this);
            if (mantenerMundo)
            {
                position = pos; rotation = rot;
                Vector3 ep = padre is null ? Vector3.one : padre.lossyScale;
                escLocal = new Vector3(ep.x != 0 ? esc.x / ep.x : esc.x, ep.y != 0 ? esc.y / ep.y : esc.y, ep.z != 0 ? esc.z / ep.z : esc.z);
            }
            Motor.CambioDePadre(this, activoAntes);
        }

        public Transform Find(string nombre)
        {
            Transform t = this;
            foreach (string parte in nombre.Split('/'))
            {
                if (parte.Length == 0) continue;
                t = t.hijos.FirstOrDefault(h => h.name == parte);
                if (t is null) return null;
            }
            return t;
        }
        public Transform FindChild(string nombre) => Find(nombre);

        public Vector3 localPosition { get => posLocal; set => posLocal = value; }
        public Quaternion localRotation { get => rotLocal; set => rotLocal = value; }
        public Vector3 localScale { get => escLocal; set => escLocal = value; }
        public Vector3 localEulerAngles { get => rotLocal.eulerAngles; set => rotLocal = Quaternion.Euler(value); }

        public Vector3 lossyScale => padre is null ? escLocal : Vector3.Scale(padre.lossyScale, escLocal);
        public Quaternion rotation
        {
            get => padre is null ? rotLocal : padre.rotation * rotLocal;
            set => rotLocal = padre is null ? value : Quaternion.Inverse(padre.rotation) * value;
        }
        public Vector3 position
        {
            get => padre is null ? posLocal : padre.TransformPoint(posLocal);
            set => posLocal = padre is null ? value : padre.InverseTransformPoint(value);
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), e = lossyScale;
            return new Vector3(e.x != 0 ? l.x / e.x : 0, e.y != 0 ? l.y / e.y : 0, e.z != 0 ? l.z / e.z : 0);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void LookAt(Vector3 objetivo) => LookAt(objetivo, Vector3.up);
        public void LookAt(Vector3 objetivo, Vector3 arriba) { if ((objetivo - position).sqrMagnitude > 0) rotation = Quaternion.LookRotation(objetivo - position, arriba); }
        public void LookAt(Transform objetivo) => LookAt(objetivo.position);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// These anchor and offset fields are independent here, whereas in Unity setting the
        /// offsets changes sizeDelta and anchoredPosition, and the reverse.
        /// </summary>
        public Vector2 offsetMin;
        public Vector2 offsetMax;
        /// <summary>
        /// The rect is built from sizeDelta and pivot alone, with no parent share for stretched
        /// anchors as Unity adds; for example, sizeDelta (100,100) and pivot (0.5,0.5) give x -50,
        /// y -50, 100 by 100.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }

}
