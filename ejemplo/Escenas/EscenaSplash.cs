// Escena de inicio: los objetos persistentes y el Splash con su barra de carga.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaSplash
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
            GameObject canvas = Construir.ui("Canvas");
            var splash = Construir.objeto<Splash>("Splash", canvas);
            splash.slider = Construir.deslizador("SliderCarga", canvas);
        }
    }
}
