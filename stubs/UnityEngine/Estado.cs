// Sustituto de Unity (no es Unity): cámara, render, materiales, sprites, texturas, partículas, animación, sonido
// y física. No hay renderizador, dispositivo de sonido ni motor de física: estos componentes solo guardan su estado;
// Physics.Raycast prueba el rayo contra los BoxCollider activos de la escena, y los mensajes de trigger y colisión
// llegan solo cuando el anfitrión o una prueba los envía con SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always makes a new shader with the given name, even one that doesn't exist, while
        /// Unity's Shader.Find gives null then.
        /// </summary>
        public static Shader Find(string nombre) => new Shader { name = nombre };
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        internal Material() { }
        /// <summary>
        /// The shader argument is ignored here, whereas a Unity material keeps the shader it was
        /// made with.
        /// </summary>
        public Material(Shader shader) { }
        public Material(Material origen) { color = origen.color; mainTexture = origen.mainTexture; name = origen.name; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public byte[] datos;
        public Texture2D(int ancho, int alto) { width = ancho; height = alto; }
        // Lee el tamaño de la cabecera PNG; no decodifica píxeles.
        public bool LoadImage(byte[] bytes)
        {
            datos = bytes;
            // Only PNG data loads here and JPEG gives false, though Unity's LoadImage also reads
            // JPEG.
            if (bytes == null || bytes.Length < 24 || bytes[0] != 0x89 || bytes[1] != (byte)'P') return false;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public static Sprite Create(Texture2D textura, Rect rect, Vector2 pivote) => new Sprite { texture = textura, rect = rect, pivot = pivote, name = textura?.name };
    }

    public class Renderer : Component
    {
        Material[] materiales = { new Material() };
        public bool enabled = true;
        /// <summary>
        /// material and sharedMaterial give the same object here, while in Unity reading material
        /// gives this renderer its own copy, so edits to it don't reach other renderers.
        /// </summary>
        public Material material { get => materiales.Length > 0 ? materiales[0] : null; set { if (materiales.Length == 0) materiales = new Material[1]; materiales[0] = value; } }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => (Material[])materiales.Clone(); set => materiales = (Material[])value.Clone(); }
        public Material[] sharedMaterials { get => materials; set => materials = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 centro, float radio) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }

    public class ParticleSystem : Component
    {
        bool reproduciendo;
        public bool loop = true;
        public bool playOnAwake = true;
        public bool isPlaying => reproduciendo;
        public bool isStopped => !reproduciendo;
        public void Play() => reproduciendo = true;
        public void Play(bool hijos) => reproduciendo = true;
        public void Stop() => reproduciendo = false;
        public void Stop(bool hijos) => reproduciendo = false;
        /// <summary>
        /// A paused system counts as stopped here, so isStopped turns true, while in Unity a paused
        /// system is neither playing nor stopped.
        /// </summary>
        public void Pause() => reproduciendo = false;
        public void Clear() { }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> disparadores = new List<string>();
        public readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
        public float speed = 1f;
        public void SetTrigger(string nombre) => disparadores.Add(nombre);
        public void SetFloat(string nombre, float v) => parametros[nombre] = v;
        public void Play(string estado) => disparadores.Add(estado);
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        public readonly List<string> cola = new List<string>();
        public AnimationClip clip;
        /// <summary>
        /// Stays true until Stop or a new Play, because nothing ends a clip with time as Unity
        /// does.
        /// </summary>
        public bool isPlaying => cola.Count > 0;
        public bool Play() { if (clip != null) cola.Add(clip.name); return clip != null; }
        public bool Play(string nombre) { cola.Clear(); cola.Add(nombre); return true; }
        public void PlayQueued(string nombre) => cola.Add(nombre);
        public void Stop() => cola.Clear();
    }

    public class AudioClip : Object
    {
        public float length = 1f;
        public AudioClip() { }
        public AudioClip(string nombre) { name = nombre; }
    }

    public class AudioSource : Behaviour
    {
        bool sonando;
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public readonly List<AudioClip> reproducidos = new List<AudioClip>();
        /// <summary>
        /// Stays true until Stop or Pause, since the clip's length is never used, whereas in Unity
        /// a non-looping clip stops playing at its end.
        /// </summary>
        public bool isPlaying => sonando;
        public void Play() { sonando = clip != null; if (clip != null) reproducidos.Add(clip); }
        public void Stop() => sonando = false;
        public void Pause() => sonando = false;
        public void PlayOneShot(AudioClip c) { if (c != null) reproducidos.Add(c); }
        public void PlayOneShot(AudioClip c, float escala) => PlayOneShot(c);
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }
    public class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; }
    public class CapsuleCollider : Collider { public float radius = 0.5f; public float height = 2f; }
    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public Collider collider;
        public Collision() { }
        public Collision(Collider otro) { collider = otro; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public static class Physics
    {
        // El golpe más cercano del rayo, dentro de la distancia, con los BoxCollider habilitados de los objetos activos
        // de la escena cuya capa está en la máscara; cada caja con la posición, rotación y escala de su objeto. Como en
        // Unity, no cuenta una caja que contiene el origen del rayo.
        public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit golpe, float distancia, int capas)
        {
            golpe = default;
            bool hay = false;
            direccion = direccion.normalized;
            foreach (GameObject go in Motor.objetos)
            {
                if ((capas & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                foreach (Component c in go.componentes)
                {
                    if (c is not BoxCollider caja || !caja.enabled || caja.destruido) continue;
                    // el rayo en el espacio de la caja, donde t sigue siendo la distancia en el mundo
                    Vector3 o = go.transform.InverseTransformPoint(origen);
                    Vector3 d = go.transform.InverseTransformPoint(origen + direccion) - o;
                    float entrada = 0, salida = distancia;
                    for (int eje = 0; eje < 3 && entrada <= salida; eje++)
                    {
                        float min = caja.center[eje] - caja.size[eje] / 2, max = caja.center[eje] + caja.size[eje] / 2;
                        if (Mathf.Abs(d[eje]) < 1e-6f)
                        {
                            if (o[eje] < min || o[eje] > max) entrada = float.PositiveInfinity;
                            continue;
                        }
                        float t1 = (min - o[eje]) / d[eje], t2 = (max - o[eje]) / d[eje];
                        entrada = Mathf.Max(entrada, Mathf.Min(t1, t2));
                        salida = Mathf.Min(salida, Mathf.Max(t1, t2));
                    }
                    if (entrada > salida || entrada <= 0 || (hay && entrada >= golpe.distance)) continue;
                    hay = true;
                    golpe = new RaycastHit { point = origen + direccion * entrada, distance = entrada, collider = caja };
                }
            }
            return hay;
        }
    }
}
