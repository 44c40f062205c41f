// El arranque del juego fuera de Unity: hace la parte del anfitrión. Construye en código los objetos que tendría
// cada escena (Escenas/), corre el bucle de cuadros a paso fijo e imprime cada escena que se abre y cada texto que
// cambia. La entrada del usuario llega como líneas por la entrada estándar (ver Anfitrion).
using System;
using System.IO;
using UnityEngine;

namespace Ejemplo
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = 6000;
            string escena = Escenario.splash;
            // Real-time pacing is on by default only when stdin is a terminal. Piped input runs as
            // fast as possible.
            bool tiempoReal = !Console.IsInputRedirected;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    // A missing or non-integer value falls through to the usage message and exits
                    // with code 2.
                    case "--frames" when i + 1 < args.Length && int.TryParse(args[i + 1], out frames): i++; break;
                    case "--escena" when i + 1 < args.Length: escena = args[++i]; break;
                    case "--datos" when i + 1 < args.Length: PlayerPrefs.carpeta = Path.GetFullPath(args[++i]); break;
                    // Sends the engine log to stderr, which keeps it separate from the stdout
                    // transcript.
                    case "--log": Motor.registro = Console.Error; break;
                    case "--rapido": tiempoReal = false; break;
                    case "--tiempo-real": tiempoReal = true; break;
                    default:
                        Console.Error.WriteLine("uso: ejemplo [--frames N] [--escena nombre] [--datos carpeta] [--log] [--rapido] [--tiempo-real]");
                        return 2;
                }
            }
            var anfitrion = new Anfitrion(Console.Out);
            anfitrion.iniciar(escena);
            // Runs as a background thread, so a ReadLine that is still blocked does not keep the
            // process alive once correr returns. finEntrada marks the end of input.
            var entrada = new System.Threading.Thread(() =>
            {
                string linea;
                while ((linea = Console.ReadLine()) != null) anfitrion.ordenes.Enqueue(linea);
                anfitrion.finEntrada = true;
            }) { IsBackground = true };
            entrada.Start();
            int corridos = anfitrion.correr(frames, tiempoReal);
            // Preferences are saved only when the run finishes normally. The usage exit returns
            // before anything starts.
            PlayerPrefs.Save();
            Console.Out.WriteLine("== fin: " + corridos + " cuadros ==");
            return 0;
        }
    }
}
