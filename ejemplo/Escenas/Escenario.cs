// Registro de los constructores de escena del arranque: cada escena se construye en código con los objetos y los
// valores de inspector que tendría en Unity (las escenas de Unity no existen aquí).
using UnityEngine;

namespace Ejemplo
{
    public static partial class Escenario
    {
        public const string splash = "splash";

        public static void registrarTodas()
        {
            Motor.registrarEscena(splash, EscenaSplash.construir);
            Motor.registrarEscena(Escenas.configuracion, EscenaConfiguracion.construir);
            Motor.registrarEscena(Escenas.titulo, EscenaTitulo.construir);
        }
    }
}
