// Escena seleccionNivel.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaSeleccionNivel
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
