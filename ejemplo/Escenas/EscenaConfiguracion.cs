// Escena de configuración del perfil: nombre, país, idioma; guardar lleva al título o, la primera vez, al tutorial.
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    /// <summary>
    /// Builds the profile configuration scene in code: the shared objects, the offensive-term
    /// checker, the canvas with its controls wired to one GUIConfiguracion, and the tutorial
    /// controller.
    /// </summary>
    public static class EscenaConfiguracion
    {
        public static void construir()
        {
            // The shared objects and the lookup object are built before the scene's own objects,
            // the same order the other scene builders use.
            Construir.persistentes();
            Construir.busquedas();
            // The checker receives the whole text of the blocked-terms file as a single string.
            Construir.objeto<RevisionLenguajeOfensivo>("RevisionLenguajeOfensivo").textoTerminosBloquear = Construir.archivo("Datos/terminosBloquear.txt");

            GameObject canvas = Construir.ui("Canvas");
            var gui = Construir.objeto<GUIConfiguracion>("GUIConfiguracion", canvas);
            gui.textoPaises = Construir.archivo("Datos/paises.txt");
            gui.lblConfiguracion = Construir.texto("LblConfiguracion", canvas);
            gui.lblUsuario = Construir.texto("LblUsuario", canvas);
            gui.txtUsuario = Construir.campo("TxtUsuario", canvas);

            // idioma: dos interruptores de un mismo grupo
            gui.lblLenguaje = Construir.texto("LblLenguaje", canvas);
            GameObject lenguajes = Construir.ui("Lenguajes", canvas);
            // Both toggles join this ToggleGroup, so only one of them can stay on, and both report
            // to the same toggleLenguaje_onValueChanged handler.
            var grupoLenguajes = lenguajes.AddComponent<ToggleGroup>();
            gui.toggleIngles = Construir.interruptor("ToggleIngles", lenguajes, gui.toggleLenguaje_onValueChanged);
            gui.toggleIngles.group = grupoLenguajes;
            gui.lblIngles = Construir.texto("LblIngles", gui.toggleIngles.gameObject);
            gui.toggleEspanol = Construir.interruptor("ToggleEspanol", lenguajes, gui.toggleLenguaje_onValueChanged);
            gui.toggleEspanol.group = grupoLenguajes;
            gui.lblEspanol = Construir.texto("LblEspanol", gui.toggleEspanol.gameObject);

            // país: la lista se llena con un interruptor por línea del archivo (togglePais-000, togglePais-001…)
            gui.lblPais = Construir.texto("LblPais", canvas);
            GameObject listaPaises = Construir.ui("ListaPaises", canvas);
            gui.contenedor = Construir.ui("ContenedorPaises", listaPaises);
            // This group on the container makes the country toggles that get placed inside it
            // mutually exclusive.
            gui.contenedor.AddComponent<ToggleGroup>();
            gui.scrollBarVerticalPaises = Construir.ui("ScrollbarPaises", listaPaises).AddComponent<Scrollbar>();
            // The prefab carries only a LblNombrePais text and a Toggle; GUIConfiguracion copies
            // it for each country.
            gui.prefabTogglePais = Motor.crearPrefab("TogglePais");
            Construir.texto("LblNombrePais", gui.prefabTogglePais);
            gui.prefabTogglePais.AddComponent<Toggle>();

            gui.btnGuardar = Construir.boton("BtnGuardar", canvas, gui.guardar);
            gui.btnQuitarAnuncios = Construir.boton("BtnQuitarAnuncios", canvas, gui.btnQuitarAnuncios_Click);
            gui.panelLoading = PanelesComunes.panelLoading(canvas);

            gui.controlTutorial = Construir.objeto<ControlTutorial>("ControlTutorial");
            // The `as` cast leaves prefabPista null if the resource is missing or is not a
            // GameObject.
            gui.controlTutorial.prefabPista = Resources.Load("Ambientes/Mobile/R-001") as GameObject;
            gui.controlTutorial.prefabTutorial = Resources.Load("Ambientes/Mobile/R-001-Obj-000") as GameObject;
        }
    }
}
