// Ayudas para construir escenas en código: objetos, textos, botones y controles de la interfaz, los objetos que
// persisten entre escenas y el AdministradorBusquedas de cada escena.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Ejemplo
{
    /// <summary>
    /// Every helper here creates a new GameObject and never looks up an existing one, so calling a
    /// builder twice with the same name leaves two objects of that name in the scene.
    /// </summary>
    public static class Construir
    {
        /// <summary>
        /// Resolved against the application's base directory, not the working directory; it is a
        /// public static field, so it can be pointed elsewhere before any scene calls archivo.
        /// </summary>
        public static string carpetaRecursos = Path.Combine(AppContext.BaseDirectory, "Recursos");

        public static GameObject objeto(string nombre, GameObject padre = null)
        {
            var go = new GameObject(nombre);
            // Passing false keeps the new object's local position, rotation and scale at their
            // defaults, so a child sits exactly on its parent instead of keeping the world origin.
            if (padre != null) go.transform.SetParent(padre.transform, false);
            return go;
        }

        /// <summary>
        /// Returns the added component, not the GameObject; callers reach the object through its
        /// gameObject property.
        /// </summary>
        public static T objeto<T>(string nombre, GameObject padre = null) where T : Component => objeto(nombre, padre).AddComponent<T>();

        public static GameObject ui(string nombre, GameObject padre = null)
        {
            // Creating the object with a RectTransform from the start gives the UI components
            // below the transform type they work with.
            var go = new GameObject(nombre, typeof(RectTransform));
            if (padre != null) go.transform.SetParent(padre.transform, false);
            return go;
        }

        public static Text texto(string nombre, GameObject padre, string contenido = "")
        {
            // The Text goes on the new object itself, named nombre, not on a child.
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
            // The label is a child named "Text" only when etiqueta is given; a button built
            // without one has no Text beneath it.
            if (etiqueta != null) texto("Text", go, etiqueta);
            return b;
        }

        public static Toggle interruptor(string nombre, GameObject padre, UnityAction alCambiar = null, string etiqueta = null)
        {
            GameObject go = ui(nombre, padre);
            var t = go.AddComponent<Toggle>();
            // The discarded argument means the callback can't tell whether the toggle turned on or
            // off; it must read isOn itself.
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
            // The field's visible text is an empty child Text named "Text", created together with
            // the field.
            c.textComponent = texto("Text", go);
            return c;
        }

        /// <summary>
        /// The asset's name drops folder and extension, so "Textos/ingles.json" becomes "ingles"; a
        /// missing file makes File.ReadAllText throw while the scene is being built.
        /// </summary>
        public static TextAsset archivo(string ruta) => new TextAsset(File.ReadAllText(Path.Combine(carpetaRecursos, ruta))) { name = Path.GetFileNameWithoutExtension(ruta) };

        // Arte que falta: cada campo público de sonido, imagen, textura o material vacío recibe un marcador en blanco.
        public static void rellenarArte(Component c)
        {
            // Only public instance fields are visited; properties and non-public fields keep
            // whatever they have.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Fields already assigned are skipped, so calling this after setting some art, or
                // calling it twice, replaces nothing.
                if (f.GetValue(c) != null) continue;
                // Each placeholder takes the field's name, so output and lookups can still tell
                // them apart.
                if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
                else if (f.FieldType == typeof(Sprite)) f.SetValue(c, PanelesComunes.imagen(f.Name));
                else if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(4, 4) { name = f.Name });
                else if (f.FieldType == typeof(Material)) f.SetValue(c, PanelesComunes.material(f.Name));
            }
        }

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
            if (AdministradorIAP.instancia == null) objeto<AdministradorIAP>("AdministradorIAP");
            if (AdministradorStrings.instancia == null)
            {
                var textos = objeto<AdministradorStrings>("AdministradorStrings");
                textos.textoIngles = archivo("Textos/ingles.json");
                textos.textoEspanol = archivo("Textos/espanol.json");
            }
            if (ConjuntoImagenesCargadas.instancia == null) objeto<ConjuntoImagenesCargadas>("ConjuntoImagenesCargadas");
            if (UbicacionOnline.instancia == null) objeto<UbicacionOnline>("UbicacionOnline");
            if (DatosBanners.instancia == null)
            {
                var banners = objeto<DatosBanners>("DatosBanners");
                banners.listaDatosBanners = new List<EstructDatosBanner>();
                banners.listaOrdenadaIndicesBannersUtilizar = new List<int>();
                // Three placeholder banners, named "Banner 1" to "Banner 3", and the index list 0,
                // 1, 2 in the same order.
                for (int i = 0; i < 3; i++)
                {
                    banners.listaDatosBanners.Add(new EstructDatosBanner { imagen = new Texture2D(1024, 256) { name = "banner-" + i }, nombre = "Banner " + (i + 1), colorCuadros = Color.white, colorFondo = Color.gray });
                    banners.listaOrdenadaIndicesBannersUtilizar.Add(i);
                }
            }
        }

        // El AdministradorBusquedas de la escena, con los administradores que tiene cada escena: datos, datos en
        // línea, sonidos y anuncios. Se crea antes que el resto de la escena.
        public static AdministradorBusquedas busquedas()
        {
            // The sub-administrators are children of this object and are stored on it as
            // GameObjects; AdministradorAnuncios is created as a child but not stored in any
            // field.
            var b = objeto<AdministradorBusquedas>("AdministradorBusquedas");
            b.administradorDatos = objeto("AdministradorDatos", b.gameObject);
            b.administradorDatos.AddComponent<AdministradorDatos>();
            b.administradorDatosOnline = objeto("AdministradorDatosOnline", b.gameObject);
            b.administradorDatosOnline.AddComponent<AdministradorDatosOnline>();
            b.administradorSonidos = objeto("AdministradorSonidos", b.gameObject);
            // AdministradorSonidos starts with empty public clip fields, so rellenarArte fills
            // each one with a named placeholder.
            rellenarArte(b.administradorSonidos.AddComponent<AdministradorSonidos>());
            objeto<AdministradorAnuncios>("AdministradorAnuncios", b.gameObject);
            return b;
        }
    }
}
