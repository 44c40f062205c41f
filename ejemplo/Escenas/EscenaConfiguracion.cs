// Escena de configuración del perfil.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaConfiguracion
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
        }
    }
}
