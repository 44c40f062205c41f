// Ayudas para construir escenas en código: objetos, textos, botones y controles de la interfaz, los objetos que
// persisten entre escenas y el AdministradorBusquedas de cada escena.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Ejemplo
{
    public static class Construir
    {
        public static string carpetaRecursos = Path.Combine(AppContext.BaseDirectory, "Recursos");

        public static GameObject objeto(string nombre, GameObject padre = null)
        {
            var go = new GameObject(nombre);
            if (padre != null) go.transform.SetParent(padre.transform, false);
            return go;
        }

        public static T objeto<T>(string nombre, GameObject padre = null) where T : Component => objeto(nombre, padre).AddComponent<T>();

        public static GameObject ui(string nombre, GameObject padre = null)
        {
            var go = new GameObject(nombre, typeof(RectTransform));
            if (padre != null) go.transform.SetParent(padre.transform, false);
            return go;
        }

        public static Text texto(string nombre, GameObject padre, string contenido = "")
        {
            var t = ui(nombre, padre).AddComponent<Text>();
            t.text = contenido;
            return t;
        }

        public static Button boton(string nombre, GameObject padre, UnityAction alHacerClic, string etiqueta = null)
        {
            GameObject go = ui(nombre, padre);
            go.AddComponent<Image>();
            var b = go.AddComponent<Button>();
            if (alHacerClic != null) b.onClick.AddListener(alHacerClic);
            if (etiqueta != null) texto("Text", go, etiqueta);
            return b;
        }

        public static Toggle interruptor(string nombre, GameObject padre, UnityAction alCambiar = null, string etiqueta = null)
        {
            GameObject go = ui(nombre, padre);
            var t = go.AddComponent<Toggle>();
            if (alCambiar != null) t.onValueChanged.AddListener(_ => alCambiar());
            if (etiqueta != null) texto("Label", go, etiqueta);
            return t;
        }

        public static Slider deslizador(string nombre, GameObject padre, float min = 0, float max = 1, bool enteros = false)
        {
            var s = ui(nombre, padre).AddComponent<Slider>();
            s.minValue = min; s.maxValue = max; s.wholeNumbers = enteros;
            return s;
        }

        public static InputField campo(string nombre, GameObject padre)
        {
            GameObject go = ui(nombre, padre);
            var c = go.AddComponent<InputField>();
            c.textComponent = texto("Text", go);
            return c;
        }

        public static TextAsset archivo(string ruta) => new TextAsset(File.ReadAllText(Path.Combine(carpetaRecursos, ruta))) { name = Path.GetFileNameWithoutExtension(ruta) };

        // Los objetos que persisten entre escenas (DontDestroyOnLoad); como en Unity, cada escena los trae y los
        // repetidos se destruyen solos, aquí solo se crean si faltan.
        public static void persistentes()
        {
            if (DatosApp.instancia == null)
            {
                var app = objeto<DatosApp>("DatosApp");
                app.tipoVersion = ETipoVersion.produccion;
                app.versionPruebas = "1.0-pruebas";
                app.versionBeta = "1.0-beta";
                app.versionProduccion = "1.0";
            }
            if (DatosPartida.instancia == null) objeto<DatosPartida>("DatosPartida");
        }

        // El AdministradorBusquedas de la escena con el AdministradorDatos de la escena.
        public static AdministradorBusquedas busquedas()
        {
            var b = objeto<AdministradorBusquedas>("AdministradorBusquedas");
            b.administradorDatos = objeto("AdministradorDatos", b.gameObject);
            b.administradorDatos.AddComponent<AdministradorDatos>();
            return b;
        }
    }
}
