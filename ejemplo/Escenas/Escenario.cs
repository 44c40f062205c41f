// Registro de los constructores de escena del arranque: cada escena se construye en código con los objetos y los
// valores de inspector que tendría en Unity (las escenas de Unity no existen aquí).
using UnityEngine;

namespace Ejemplo
{
    public static class Escenario
    {
        public const string splash = "splash";

        public static void registrarTodas()
        {
            if (SitiosLocales.baseActual == null) SitiosLocales.apuntar(null);
            PistasJuego.registrar();
            Motor.registrarEscena(splash, EscenaSplash.construir);
            Motor.registrarEscena(Escenas.configuracion, EscenaConfiguracion.construir);
            Motor.registrarEscena(Escenas.titulo, EscenaTitulo.construir);
            Motor.registrarEscena(Escenas.seleccionNivel, EscenaSeleccionNivel.construir);
            Motor.registrarEscena(Escenas.seleccionPersonaje, EscenaSeleccionPersonaje.construir);
            Motor.registrarEscena(Escenas.seleccionEvento, EscenaSeleccionEvento.construir);
            Motor.registrarEscena(Escenas.juego, EscenaJuego.construir);
            Motor.registrarEscena(Escenas.tienda, EscenaTienda.construir);
            Motor.registrarEscena(Escenas.seleccionNivelMulti, EscenaSeleccionNivelMulti.construir);
            Motor.registrarEscena(Escenas.verificarControles, EscenaVerificarControles.construir);
        }
    }
}
