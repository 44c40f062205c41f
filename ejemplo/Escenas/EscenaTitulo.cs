// Escena del título.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaTitulo
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
            Construir.objeto<ActualizadorDatosInstalacion>("ActualizadorDatosInstalacion");
        }
    }
}
