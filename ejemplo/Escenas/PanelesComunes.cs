// Paneles que tienen varias escenas: el globo de diálogo (AdministradorBusquedas.panelDialogo) y el panel de carga.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    /// <summary>
    /// Builds panels and blank art shared by several scenes.
    /// </summary>
    public static class PanelesComunes
    {
        // El objeto PanelDialogo (siempre activo) con el globo que Dialogo muestra y oculta.
        public static Dialogo dialogo(GameObject padre)
        {
            // Hiding the globe deactivates only panelMensaje. The PanelDialogo object that carries
            // the Dialogo component stays active.
            var dialogo = Construir.ui("PanelDialogo", padre).AddComponent<Dialogo>();
            dialogo.panelMensaje = Construir.ui("GloboDialogo", dialogo.gameObject);
            dialogo.imgFondo = dialogo.panelMensaje.AddComponent<Image>();
            dialogo.lblMensaje = Construir.texto("LblDialogo", dialogo.panelMensaje);
            dialogo.panelMensaje.SetActive(false);
            // un color por EColorDialogo: azul, rojo, verde, naranja, amarillo, morado, celeste, rosado
            dialogo.listaColores = new List<Color> { new Color(0.1f, 0.3f, 0.9f), new Color(0.9f, 0.1f, 0.1f), new Color(0.1f, 0.7f, 0.2f), new Color(1f, 0.5f, 0f),
                new Color(1f, 0.85f, 0f), new Color(0.5f, 0.2f, 0.7f), new Color(0.4f, 0.8f, 1f), new Color(1f, 0.5f, 0.7f) };
            // una posición por ETipoDialogo: inferior, centro, alerta, superior, superior en tableta
            dialogo.listaPosiciones = new List<Vector2> { new Vector2(0, -260), Vector2.zero, new Vector2(0, 120), new Vector2(0, 260), new Vector2(0, 220) };
            // Both lists are kept in the order of the enum values named above, so adding or
            // reordering a value needs the same change here.
            return dialogo;
        }

        // Los estilos de los corredores (AdministradorBusquedas.estilosJugadores): once colores, con blanco (9) y negro (10)
        // al final, cada uno con los materiales del traje y del casco y la imagen de la cara.
        public static readonly string[] colores = { "Rojo", "Azul", "Verde", "Amarillo", "Naranja", "Morado", "Celeste", "Rosado", "Gris", "Blanco", "Negro" };

        /// <summary>
        /// Creates one style per entry of colores, in the same order, so index 9 is white and index
        /// 10 is black. Each style holds its materials as suit then helmet, for example
        /// "Rojo-Traje", "Rojo-Casco" and the face "CaraRojo".
        /// </summary>
        public static EstilosJugadores estilosJugadores(GameObject padre)
        {
            var estilos = Construir.objeto<EstilosJugadores>("EstilosJugadores", padre);
            estilos.listaEstilosJugador = new List<EstructEstiloJugador>();
            foreach (string color in colores)
                estilos.listaEstilosJugador.Add(new EstructEstiloJugador
                {
                    listaMateriales = new List<Material> { material(color + "-Traje"), material(color + "-Casco") },
                    imagenCara = imagen("Cara" + color)
                });
            return estilos;
        }

        public static Material material(string nombre) => new Material(Shader.Find("Standard")) { name = nombre };

        /// <summary>
        /// A blank 4×4 texture whose rect covers the whole texture, with the pivot at the
        /// bottom-left corner.
        /// </summary>
        public static Sprite imagen(string nombre) => Sprite.Create(new Texture2D(4, 4) { name = nombre }, new Rect(0, 0, 4, 4), Vector2.zero);

        // Iconos por tipo de desafío: carrera, time attack, monedas doradas, monedas azules, duelo blanco y negro.
        public static List<Sprite> iconosDesafio() => new List<Sprite> { imagen("IconoCarrera"), imagen("IconoTimeAttack"), imagen("IconoMonedasDoradas"), imagen("IconoMonedasAzules"), imagen("IconoDuelo") };

        // El JugadorColor de un corredor, con el traje y el casco que cambian de material con el estilo.
        public static JugadorColor jugadorColor(GameObject modelo)
        {
            // Adds two children, "Traje" and "Casco", each with a renderer holding a single
            // material. That is why indiceMaterial is 0, the only slot, and the base material is
            // kept as the one to swap.
            var color = modelo.AddComponent<JugadorColor>();
            color.listaComponentesColor = new List<EstructColorJugador>();
            foreach (string parte in new[] { "Traje", "Casco" })
            {
                GameObject pieza = Construir.objeto(parte, modelo);
                var material = PanelesComunes.material("Base-" + parte);
                pieza.AddComponent<SkinnedMeshRenderer>().materials = new[] { material };
                color.listaComponentesColor.Add(new EstructColorJugador { componente = pieza, indiceMaterial = 0, material = material });
            }
            return color;
        }

        public static PanelLoading panelLoading(GameObject padre)
        {
            var panel = Construir.ui("PanelLoading", padre).AddComponent<PanelLoading>();
            panel.panelContenido = Construir.ui("ContenidoLoading", panel.gameObject);
            panel.panelContenido.AddComponent<Image>();
            panel.lblLoading = Construir.texto("LblLoading", panel.panelContenido);
            // The loading content starts hidden, while the PanelLoading object itself stays
            // active.
            panel.panelContenido.SetActive(false);
            return panel;
        }
    }
}
