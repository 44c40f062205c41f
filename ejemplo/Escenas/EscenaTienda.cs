// Escena tienda.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaTienda
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
