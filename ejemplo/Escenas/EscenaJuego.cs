// Escena juego.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaJuego
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
