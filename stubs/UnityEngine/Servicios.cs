// Sustituto de Unity (no es Unity): Time, Input (estado que fija el anfitrión o una prueba para un cuadro), Application,
// Screen, Debug, PlayerPrefs (guardado en un archivo), JsonUtility (sobre System.Text.Json), Resources, TextAsset,
// SystemInfo y SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        internal static void Avanzar(float paso)
        {
            frameCount++;
            deltaTime = paso * timeScale;
            time += deltaTime;
            unscaledTime += paso;
            realtimeSinceStartup += paso;
            timeSinceLevelLoad += deltaTime;
        }
        internal static void Reiniciar()
        {
            deltaTime = time = unscaledTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
            frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pulsadas = new HashSet<KeyCode>();
        static readonly HashSet<string> botonesAbajo = new HashSet<string>(), botonesPulsados = new HashSet<string>();
        internal static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
        internal static Touch[] toquesActuales = Array.Empty<Touch>();

        internal static void Pulsar(KeyCode k) => pulsadas.Add(k);
        internal static void PulsarBoton(string b) { botonesAbajo.Add(b); botonesPulsados.Add(b); }
        internal static void FinDeFrame()
        {
            pulsadas.Clear();
            botonesAbajo.Clear(); botonesPulsados.Clear();
            toquesActuales = Array.Empty<Touch>();
        }
        internal static void Reiniciar() { pulsadas.Clear(); botonesAbajo.Clear(); botonesPulsados.Clear(); ejes.Clear(); toquesActuales = Array.Empty<Touch>(); }

        static KeyCode Tecla(string nombre)
        {
            switch (nombre)
            {
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "return": case "enter": return KeyCode.Return;
            }
            if (nombre.Length == 1 && char.IsDigit(nombre[0])) return KeyCode.Alpha0 + (nombre[0] - '0');
            if (nombre.Length == 1 && char.IsLetter(nombre[0])) return KeyCode.A + (char.ToLowerInvariant(nombre[0]) - 'a');
            return Enum.TryParse(nombre, true, out KeyCode k) ? k : KeyCode.None;
        }

        public static bool GetKeyDown(KeyCode k) => pulsadas.Contains(k);
        /// <summary>
        /// An unknown name yields KeyCode.None and so false in this stub, unlike Unity, which
        /// throws for an unknown key name.
        /// </summary>
        public static bool GetKeyDown(string k) => GetKeyDown(Tecla(k));
        /// <summary>
        /// An undefined button gives false here, whereas Unity throws for a button that is not set
        /// up.
        /// </summary>
        public static bool GetButtonDown(string b) => botonesPulsados.Contains(b);
        /// <summary>
        /// The held set is cleared with the pressed set at each frame end, so this is true only in
        /// the frame of the press, unlike Unity, where it stays true while the button is held.
        /// </summary>
        public static bool GetButton(string b) => botonesAbajo.Contains(b);
        /// <summary>
        /// An unset axis reads 0 here, whereas Unity throws for an undefined axis.
        /// </summary>
        public static float GetAxis(string eje) => ejes.TryGetValue(eje, out float v) ? v : 0f;
        /// <summary>
        /// The value is snapped to -1, 0 or 1, unlike Unity, which does not snap analog input.
        /// </summary>
        public static float GetAxisRaw(string eje) => ejes.TryGetValue(eje, out float v) ? (v > 0 ? 1f : v < 0 ? -1f : 0f) : 0f;
        public static bool anyKeyDown => pulsadas.Count > 0 || botonesPulsados.Count > 0;
        public static int touchCount => toquesActuales.Length;
        public static Touch[] touches => toquesActuales.ToArray();
        public static bool multiTouchEnabled = true;
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public static class Application
    {
        // La plataforma es un ajuste del anfitrión; por defecto la del juego, Android.
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>
        /// This is fixed at true, whereas Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static string version = "1.0";
        public static TextWriter salidaUrl = Console.Out;
        public static string loadedLevelName => Motor.escenaActual;
        public static void LoadLevel(string nombre) => SceneManagement.SceneManager.LoadScene(nombre);
        public static void OpenURL(string url) => salidaUrl?.WriteLine("[OpenURL] " + url);
        public static void Quit() { PlayerPrefs.Save(); Motor.salir = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed defaults that nothing updates, whereas Unity's values follow the real
        /// window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object m) => Motor.registro?.WriteLine(m);
        public static void LogError(object m) => Motor.Error(m?.ToString());
        /// <summary>
        /// These draw nothing, whereas Unity draws them in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 inicio, Vector3 dir) { }
        public static void DrawRay(Vector3 inicio, Vector3 dir, Color c) { }
        public static void DrawRay(Vector3 inicio, Vector3 dir, Color c, float t) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using var sha = System.Security.Cryptography.SHA1.Create();
                // The ID hashes the machine name with the prefs folder, so it changes when
                // PlayerPrefs.carpeta changes, unlike Unity's per-device identifier.
                byte[] h = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "|" + PlayerPrefs.carpeta));
                return Convert.ToHexString(h).ToLowerInvariant();
            }
        }
        public static string deviceModel => "Sustituto";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    // Guardado entre arranques: un archivo JSON en la carpeta que fija el ajuste (variable PREFS_DIR, o Motor/pruebas).
    public static class PlayerPrefs
    {
        static string carpetaActual = Environment.GetEnvironmentVariable("PREFS_DIR") ?? Path.Combine(Environment.CurrentDirectory, "datos");
        static Dictionary<string, JsonNode> valores;
        public static string carpeta { get => carpetaActual; set { carpetaActual = value; valores = null; } }
        static string archivo => Path.Combine(carpetaActual, "playerprefs.json");

        static Dictionary<string, JsonNode> Valores
        {
            get
            {
                if (valores != null) return valores;
                valores = new Dictionary<string, JsonNode>();
                if (File.Exists(archivo) && JsonNode.Parse(File.ReadAllText(archivo)) is JsonObject o)
                    foreach (var kv in o) valores[kv.Key] = kv.Value?.DeepClone();
                return valores;
            }
        }
        internal static void Recargar() => valores = null;

        public static void SetString(string k, string v) => Valores[k] = JsonValue.Create(v);
        public static void SetFloat(string k, float v) => Valores[k] = JsonValue.Create(v);
        public static string GetString(string k) => GetString(k, "");
        public static string GetString(string k, string defecto) => Valores.TryGetValue(k, out var v) && v is JsonValue j && j.TryGetValue(out string s) ? s : defecto;
        public static float GetFloat(string k, float defecto = 0f) => Valores.TryGetValue(k, out var v) && v is JsonValue j && j.TryGetValue(out float f) ? f : defecto;
        public static void DeleteKey(string k) => Valores.Remove(k);
        public static void DeleteAll() => Valores.Clear();
        public static void Save()
        {
            Directory.CreateDirectory(carpetaActual);
            var o = new JsonObject();
            foreach (var kv in Valores) o[kv.Key] = kv.Value?.DeepClone();
            File.WriteAllText(archivo, o.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions opciones = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// This also fills public properties, which Unity's JsonUtility ignores.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, opciones);
        public static object FromJson(string json, Type tipo) => JsonSerializer.Deserialize(json, tipo, opciones);
    }

    public class TextAsset : Object
    {
        readonly string contenido;
        public TextAsset() : this("") { }
        public TextAsset(string contenido) { this.contenido = contenido; }
        public string text => contenido;
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(contenido);
        public override string ToString() => contenido;
    }

    // Recursos: el anfitrión registra cada recurso bajo su ruta, como estaría en una carpeta Resources.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> recursos = new Dictionary<string, Object>();
        public static void registrar(string ruta, Object recurso)
        {
            if (recurso is GameObject go && !go.esAsset) Motor.ConvertirEnAsset(go);
            recursos[ruta] = recurso;
        }
        public static Object Load(string ruta) => recursos.TryGetValue(ruta, out Object o) ? o : null;
        public static T Load<T>(string ruta) where T : Object => Load(ruta) as T;
        public static Object Load(string ruta, Type tipo) => Load(ruta) is Object o && tipo.IsInstanceOfType(o) ? o : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string nombre;
        public string name => nombre;
        public bool isLoaded => true;
        public int buildIndex => -1;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { nombre = Motor.escenaActual };
        public static void LoadScene(string nombre) => Motor.escenaPendiente = nombre;
        /// <summary>
        /// The mode is ignored, so an additive load acts as a single one, unlike Unity, which keeps
        /// the scenes already loaded.
        /// </summary>
        public static void LoadScene(string nombre, LoadSceneMode modo) => Motor.escenaPendiente = nombre;
    }
}
