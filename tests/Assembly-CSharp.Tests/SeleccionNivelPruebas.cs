/*
 * Tests of the single-player level selection and runner colour screens: which challenges and paths
 * open from saved progress, what DatosPartida holds after pressing play, and how the colour
 * buttons skip locked colours and store the chosen one. Each test owns an Entorno, sets a profile
 * through Usuario or OperacionesDatos, then drives the screens by button names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pruebas
{
    public class SeleccionNivelPruebas
    {
        [Fact]
        public void UnJugadorNuevoSoloTieneElPrimerDesafioYJugarLlevaAlColor()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            Usuario.abrir(Escenas.titulo);
            // From the title, BtnJugar opens level selection; the later BtnJugar on that screen
            // starts the game.
            Usuario.clic("BtnJugar");
            // A new player has only challenge 0 and path 0 enabled, and no button with index 5 is
            // found.
            Assert.True(Usuario.habilitado("BtnDesafio-0"));
            Assert.False(Usuario.habilitado("BtnDesafio-1"));
            Assert.True(Usuario.habilitado("BtnCamino-0"));
            Assert.False(Usuario.habilitado("BtnCamino-1"));
            Assert.Null(GameObject.Find("BtnDesafio-5"));
            Assert.Equal("Race", Usuario.texto("LblTitulo"));

            // Difficulty 3 shows "Hard" and is stored as dificultadNivelProgresivo 3.
            GameObject.Find("SliderDificultad").GetComponent<Slider>().value = 3;
            Assert.Equal("Hard", Usuario.texto("LblDificultadPCValor"));
            Usuario.clic("BtnJugar");
            Assert.Equal(Escenas.seleccionPersonaje, Motor.escena);
            DatosPartida partida = DatosPartida.instancia;
            Assert.Equal(ETipoPartida.progresivo, partida.tipoPartida);
            // The first challenge gives level "S-001", track "R-001" and two sum difficulty codes.
            Assert.Equal("S-001", partida.codigoNivel);
            Assert.Equal("R-001", partida.codigoPista);
            Assert.Equal(3, partida.dificultadNivelProgresivo);
            Assert.True(partida.suma && !partida.resta && partida.utilizarJugadoresPC);
            Assert.Equal(new List<string> { "S-O2-001", "S-O2-002" }, partida.listaCodigosDificultad);

            Usuario.clic("BtnRegresar");
            Assert.Equal(Escenas.titulo, Motor.escena);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void ElProgresoGuardadoAbreElSiguienteDesafioYElSiguienteCaminoYSeRecuerdaElElegido()
        {
            using var entorno = new Entorno();
            Usuario.perfil("ANA");
            // Saved progress on S-001 with score 80 opens challenge 1 and path 1, but not 2.
            OperacionesDatos.setDatosProgresionNiveles(new List<EstructNivelProgresivoGuardado> { new EstructNivelProgresivoGuardado { codigo = "S-001", dificultad = 2, puntuacion = 80 } });
            Usuario.abrir(Escenas.seleccionNivel);
            Assert.True(Usuario.habilitado("BtnDesafio-1"));
            Assert.False(Usuario.habilitado("BtnDesafio-2"));
            Assert.True(Usuario.habilitado("BtnCamino-1"));
            Assert.False(Usuario.habilitado("BtnCamino-2"));

            Usuario.clic("BtnDesafio-1");
            Assert.Equal("Collect 10 golden coins before the race ends.", Usuario.texto("LblDescripcion"));
            Usuario.clic("BtnJugar");
            Assert.Equal("S-002", DatosPartida.instancia.codigoNivel);
            // After playing S-002, reopening the screen shows its title, so the chosen challenge
            // is remembered.
            Usuario.abrir(Escenas.seleccionNivel);
            Assert.Equal("Golden coin collector", Usuario.texto("LblTitulo"));
            Assert.Empty(Motor.errores);
        }

        /// <summary>
        /// Name of the first material on the object named "Traje".
        /// </summary>
        static string colorCorredor() => GameObject.Find("Traje").GetComponent<SkinnedMeshRenderer>().materials[0].name;

        [Fact]
        public void ElColorSaltaBlancoYNegroBloqueadosYJugarGuardaElPreferido()
        {
            using var entorno = new Entorno();
            // colorPreferido 8 starts on gray; next goes to red, and two steps back from there
            // reach pink.
            OperacionesDatos.setDatos(new EstructDatosApp { idInstalacionDispositivo = "i", nombre = "ANA", idPais = 0, colorPreferido = 8 });
            Usuario.abrir(Escenas.seleccionPersonaje);
            Assert.Equal("Gris-Traje", colorCorredor());
            Usuario.clic("BtnColorSiguiente");
            Assert.Equal("Rojo-Traje", colorCorredor());
            Usuario.clic("BtnColorAnterior");
            Usuario.clic("BtnColorAnterior");
            Assert.Equal("Rosado-Traje", colorCorredor());

            Usuario.clic("BtnJugar");
            Assert.Equal(Escenas.juego, Motor.escena);
            // Pink is stored as 7, both in the profile and in
            // DatosPartida.indiceMaterialJugadorH1.
            Assert.Equal(7, OperacionesDatos.getDatos().colorPreferido);
            Assert.Equal(7, DatosPartida.instancia.indiceMaterialJugadorH1);
        }

        [Fact]
        public void ElBlancoDesbloqueadoSeOfreceYElNegroNo()
        {
            using var entorno = new Entorno();
            // With colorBlancoHabilitado, going back from the starting colour gives white, and the
            // next colour after white is red.
            OperacionesDatos.setDatos(new EstructDatosApp { idInstalacionDispositivo = "i", nombre = "ANA", idPais = 0, colorPreferido = 0, colorBlancoHabilitado = true });
            Usuario.abrir(Escenas.seleccionPersonaje);
            Usuario.clic("BtnColorAnterior");
            Assert.Equal("Blanco-Traje", colorCorredor());
            Usuario.clic("BtnColorSiguiente");
            Assert.Equal("Rojo-Traje", colorCorredor());
        }
    }
}
