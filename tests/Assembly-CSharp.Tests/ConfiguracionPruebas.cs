/*
 * Drives the setup screen the way a user would and checks what it saves. The Usuario helpers load
 * a scene, click objects by name, read label texts and button state, write a saved profile and
 * load the English and Spanish text files. Every test that runs scenes first opens an Entorno, so
 * saved data and singletons start empty. A test that needs a returning user calls perfil before
 * abrir, so the profile is already saved when the scene starts.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    // Lo que hace un usuario en las pruebas de los menús: un clic cuando la escena ya corrió su primer cuadro.
    static class Usuario
    {
        public static void perfil(string nombre, int idLenguaje = 0, int totalSumas = 0)
        {
            // Writes the profile straight into saved data with country id 0 and its matching name.
            // A later test relies on that id to expect togglePais-000 to be on.
            OperacionesDatos.setDatos(new EstructDatosApp { idInstalacionDispositivo = "instalacion-1", idPublico = "AB12CD34", nombre = nombre, idPais = 0, nombrePais = "Afghanistan (AF)", idLenguaje = idLenguaje, totalSumas = totalSumas });
        }

        public static void abrir(string escena)
        {
            Motor.cargarEscena(escena);
            // One frame is run after loading, so the labels and toggles already hold what the
            // scene sets when it starts.
            Motor.ejecutar(1);
        }

        public static void clic(string nombre)
        {
            // Motor.clic reports whether the click landed; a false result fails the test and names
            // the object. The two frames that follow let the click's effects reach the screen
            // before anything is asserted.
            Assert.True(Motor.clic(GameObject.Find(nombre)), "no se pudo hacer clic en " + nombre);
            Motor.ejecutar(2);
        }

        /// <summary>
        /// GameObject.Find returns null when nothing matches, so a missing object shows up here as
        /// a NullReferenceException.
        /// </summary>
        public static string texto(string nombre) => GameObject.Find(nombre).GetComponent<Text>().text;

        public static bool habilitado(string nombre) => GameObject.Find(nombre).GetComponent<Selectable>().interactable;

        /// <summary>
        /// Each file is a flat JSON object of key to text under the Textos resource folder. Tests
        /// compare the screen with these files, so the expectations follow the files instead of
        /// copies of the strings.
        /// </summary>
        public static Dictionary<string, string> textos(string archivo) =>
            JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(Ejemplo.Construir.carpetaRecursos, "Textos", archivo)));
    }

    public class ConfiguracionPruebas
    {
        [Fact]
        public void PrimeraConfiguracionGuardaElPerfilEnEspanolYLlevaAlTutorial()
        {
            using var entorno = new Entorno();
            Motor.cargarEscena(Ejemplo.Escenario.splash);
            // With no saved profile, the splash screen leads to setup; the limit of 500 is the
            // most the run may take.
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.configuracion, 500));
            Motor.ejecutar(1);
            Assert.Equal("Configuration", Usuario.texto("LblConfiguracion"));
            // On first use the screen is in English and Save starts disabled.
            Assert.False(Usuario.habilitado("BtnGuardar"));

            // Picking Spanish relabels the screen at once, before anything is saved.
            Usuario.clic("ToggleEspanol");
            Assert.Equal("Configuración", Usuario.texto("LblConfiguracion"));
            // The text is assigned directly rather than typed. The assertion below expects the
            // offensive word masked with **, the parentheses dropped and the rest in upper case.
            GameObject.Find("TxtUsuario").GetComponent<InputField>().text = "(Mierda)bot";
            // Country toggles carry a three-digit id: 090 is saved as idPais 90, together with its
            // display name.
            Usuario.clic("togglePais-090");
            Usuario.clic("BtnGuardar");

            // A first-time save goes to the game scene and, as checked below, sets a tutorial
            // match.
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.juego, 50));
            EstructDatosApp datos = OperacionesDatos.getDatos();
            Assert.Equal("**BOT", datos.nombre);
            Assert.Equal(90, datos.idPais);
            Assert.Equal("Guatemala (GT)", datos.nombrePais);
            Assert.Equal(1, datos.idLenguaje);
            Assert.Equal(ETipoPartida.tutorial, DatosPartida.instancia.tipoPartida);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void ConPerfilGuardadoLaConfiguracionVuelveAlTituloYElIdiomaEsElDelPerfil()
        {
            using var entorno = new Entorno();
            Usuario.perfil("LUZ", idLenguaje: 1);
            Usuario.abrir(Escenas.configuracion);
            Assert.Equal("Configuración", Usuario.texto("LblConfiguracion"));
            Assert.Equal("LUZ", GameObject.Find("TxtUsuario").GetComponent<InputField>().text);
            Assert.True(GameObject.Find("togglePais-000").GetComponent<Toggle>().isOn);

            Usuario.clic("BtnGuardar");
            // With a profile already saved, Save returns to the title instead of starting the
            // tutorial.
            Assert.True(Motor.ejecutarHasta(() => Motor.escena == Escenas.titulo, 50));
            Motor.ejecutar(1);
            Dictionary<string, string> espanol = Usuario.textos("espanol.json");
            string saludo = Usuario.texto("LblDialogo");
            // The greeting may be any of these keys' Spanish texts, with ### replaced by the
            // profile name.
            Assert.Contains(saludo, new List<string> { "welcome", "internetConnection", "exerciseYourBrain", "beCurious", "followFacebook", "healthyDiet", "hashtagNeuroRacer" }
                .ConvertAll(k => espanol[k].Replace("###", "LUZ")));
            Assert.Empty(Motor.errores);

            // un perfil guardado sin cifrar, como lo guardaban las versiones anteriores, se sigue leyendo
            PlayerPrefs.SetString(OperacionesDatos.keyDatos, "{\"idUs\":\"LUZ\",\"idLen\":1}");
            // The short keys idUs and idLen of the old plain JSON still map onto nombre when read.
            Assert.Equal("LUZ", OperacionesDatos.getDatos().nombre);
        }

        [Fact]
        public void ElNombreSeFiltraSeCortaYVacioQuedaElDeOmision()
        {
            using var entorno = new Entorno();
            Usuario.abrir(Escenas.configuracion);
            // The instance is taken after the setup scene has run one frame.
            RevisionLenguajeOfensivo revision = RevisionLenguajeOfensivo.instancia;

            // Worked cases with a limit of 45: accents are kept and text is upper-cased; listed
            // words become **; input left with nothing usable falls back to PLAYER; 60 characters
            // are cut to 45.
            Assert.Equal("ANA MARÍA", revision.revisarLenguaje("Ana María", 45));
            Assert.Equal("SOY ** Y **", revision.revisarLenguaje("soy pendejo y PUTA", 45));
            Assert.Equal("PLAYER", revision.revisarLenguaje("(/=;')", 45));
            Assert.Equal(new string('X', 45), revision.revisarLenguaje(new string('x', 60), 45));
        }

        [Fact]
        public void CadaTextoTieneSuTraduccionConLasMarcasQueElCodigoReemplaza()
        {
            Dictionary<string, string> ingles = Usuario.textos("ingles.json"), espanol = Usuario.textos("espanol.json");
            // Every public field of EstructLenguaje must exist as a key in both files; a missing
            // key throws KeyNotFoundException and fails the test.
            foreach (var campo in typeof(EstructLenguaje).GetFields())
            {
                Assert.False(string.IsNullOrWhiteSpace(ingles[campo.Name]), campo.Name);
                Assert.False(string.IsNullOrWhiteSpace(espanol[campo.Name]), campo.Name);
                // A ### or $$$ marker in one language must appear in the other too, so the
                // replacement made in code works in both.
                Assert.Equal(ingles[campo.Name].Contains("###"), espanol[campo.Name].Contains("###"));
                Assert.Equal(ingles[campo.Name].Contains("$$$"), espanol[campo.Name].Contains("$$$"));
            }
            // These keys must carry ###, because the code fills it with a value.
            foreach (string clave in new[] { "welcome", "sumsSolved", "subtractionsSolved", "multiplicationsSolved", "divisionsSolved", "bestScoresByCountry2", "unlockPath", "goldenCoinCollectorDescription", "blueCoinCollectorDescription", "timeAttackDescription" })
                Assert.Contains("###", ingles[clave]);
        }
    }
}
