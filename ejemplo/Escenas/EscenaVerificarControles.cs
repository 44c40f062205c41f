// Escena verificarControles.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaVerificarControles
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
