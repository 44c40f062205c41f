// Escena seleccionPersonaje.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaSeleccionPersonaje
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
