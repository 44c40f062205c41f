// Escena seleccionNivelMulti.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaSeleccionNivelMulti
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
