// Prepara cada prueba como un arranque nuevo del juego: motor vacío, datos guardados en una carpeta temporal,
// singletons del juego en null y las escenas del arranque registradas; al terminar, la cultura del hilo vuelve a la suya.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas
{
    public class Entorno : IDisposable
    {
        /// <summary>
        /// A fresh GUID folder per instance keeps each test's saved data apart from every other
        /// test and every other run.
        /// </summary>
        public readonly string carpeta = Path.Combine(Path.GetTempPath(), "pruebas-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The culture is captured at construction so Dispose can restore it after tests that
        /// switch to a comma-decimal culture.
        /// </summary>
        readonly CultureInfo cultura = CultureInfo.CurrentCulture;

        public Entorno()
        {
            Motor.registroErrores = null;
            arrancar();
        }

        // Un segundo arranque sobre los mismos datos guardados.
        public void rearrancar()
        {
            // Saving first means the second start reads exactly what the first one wrote.
            PlayerPrefs.Save();
            arrancar();
        }

        void arrancar()
        {
            Motor.reiniciar();
            PlayerPrefs.carpeta = carpeta;
            // Every public static field named "instancia" in the game assembly is cleared, so no
            // singleton carries over from the previous start.
            foreach (FieldInfo f in typeof(DatosPartida).Assembly.GetTypes()
                .Select(t => t.GetField("instancia", BindingFlags.Public | BindingFlags.Static)).Where(f => f != null))
                f.SetValue(null, null);
            Ejemplo.Escenario.registrarTodas();
        }

        public void Dispose()
        {
            Motor.reiniciar();
            CultureInfo.CurrentCulture = cultura;
            // A folder that cannot be fully deleted does not fail the test.
            try { Directory.Delete(carpeta, true); } catch (IOException) { }
        }
    }
}
