// Escena seleccionEvento.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaSeleccionEvento
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
