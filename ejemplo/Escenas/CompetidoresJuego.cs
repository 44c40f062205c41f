// Los competidores de la escena juego: los 4 grupos de jugador humano (GrupoJugador-01..04, que ConfiguracionPartida
// deja activos según la cantidad de jugadores) con su cámara, y los 5 competidores PC (JugadoresPC/PC-1..5). Cada
// competidor lleva el recorrido por la ruta, la física, el cambio de carril, el giro, su modelo y el colisionador con
// Competidor, con los nombres y la jerarquía que leen los scripts.
using System.Collections.Generic;
using UnityEngine;

namespace Ejemplo
{
    public static class CompetidoresJuego
    {
        static readonly int[] carrilesHumanos = { 0, 1, -1, 2 };
        static readonly int[] carrilesPC = { -3, -2, 2, 3, -1 };

        public static void construir(AdministradorBusquedas b, ConfiguracionPartida configuracion)
        {
            b.estilosJugadores = PanelesComunes.estilosJugadores(b.gameObject).gameObject;

            configuracion.listaJugadoresH = new List<GameObject>();
            configuracion.listaCamaras = new List<GameObject>();
            for (int n = 1; n <= 4; n++)
            {
                GameObject grupo = Construir.objeto("GrupoJugador-" + n.ToString("00"));
                MovimientoRuta jugador = corredor("Jugador-" + n.ToString("00"), grupo, true, carrilesHumanos[n - 1]);
                jugador.gameObject.AddComponent<ControlTiempoProgresivo>();
                jugador.gameObject.AddComponent<ControlPuntuacion>();
                var regresivo = jugador.gameObject.AddComponent<ControlTiempoRegresivo>();
                regresivo.lblTiempoRestante = b.panelesJugador[n - 1].transform.Find("PanelIndicadores/TxtTiempoRestante").GetComponent<UnityEngine.UI.Text>();
                var pregunta = Construir.objeto<PreguntaNumerica>("Pregunta", grupo);
                pregunta.competidor = jugador.gameObject;
                pregunta.listaColorTipoPregunta = new List<Color> { Color.green, Color.red, Color.blue, Color.yellow, Color.magenta, Color.cyan };
                configuracion.listaJugadoresH.Add(grupo);

                GameObject camara = Construir.objeto("Camara-" + n.ToString("00"));
                camara.AddComponent<Camera>();
                camara.AddComponent<Camara>().objetivo = jugador.transform.Find("Carril/ObjetivoCamara");
                configuracion.listaCamaras.Add(camara);
            }
            b.grupoJugadorH1 = configuracion.listaJugadoresH[0];

            // el contenedor de los PC lleva sus ajustes antes que los PC, para que se inicie primero
            GameObject pcs = Construir.objeto("JugadoresPC");
            pcs.AddComponent<ControlPCInactivo>();
            pcs.AddComponent<AsignarColorJugadoresPC>();
            pcs.AddComponent<AsignarDificultadJugadoresPC>().listaConfiguracionDificultad = new List<EstructConfiguracionControlPC>
            {
                configuracionPC(3f, 5f, 0.5f),     // fácil
                configuracionPC(2.5f, 4f, 0.6f),   // medio
                configuracionPC(2f, 3.5f, 0.75f),  // difícil
                configuracionPC(1.5f, 3f, 0.9f),   // campeón
            };
            for (int n = 1; n <= 5; n++)
            {
                MovimientoRuta pc = corredor("PC-" + n, pcs, false, carrilesPC[n - 1]);
                pc.gameObject.AddComponent<ControlPC>().configuracion = configuracionPC(2.5f, 4f, 0.6f);
                pc.gameObject.AddComponent<ControlPCDuelo>().obstaculoH = PistasJuego.obstaculoH;
            }
            b.jugadoresPC = configuracion.jugadoresPC = pcs;
        }

        static EstructConfiguracionControlPC configuracionPC(float inferior, float superior, float probabilidad) =>
            new EstructConfiguracionControlPC { limiteInferiorTiempo = inferior, limiteSuperiorTiempo = superior, probabilidadCorrecto = probabilidad };

        // Un competidor: el objeto que recorre la ruta, su carril (cambio de carril y giro) con el modelo, el colisionador
        // y el punto que sigue la cámara.
        static MovimientoRuta corredor(string nombre, GameObject padre, bool humano, int carril)
        {
            GameObject go = Construir.objeto(nombre, padre);
            go.tag = humano ? Tags.jugadorH : Tags.jugadorPC;
            var ruta = go.AddComponent<MovimientoRuta>();
            ruta.humano = humano;
            ruta.personaje = go.transform;
            ruta.mascara = 1 << PistasJuego.capaPiso;
            var fisica = go.AddComponent<FisicaVehiculo>();
            fisica.velocidadMinima = 8; fisica.velocidadMaxima = 10; fisica.velocidadMaximaTurbo = 14; fisica.velocidadMaximaSuperTurbo = 18;
            fisica.aceleracion = 5; fisica.desaceleracion = -3; fisica.aceleracionTurbo = 20; fisica.aceleracionSuperTurbo = 30;
            fisica.velocidadMinimaRetraso = 4; fisica.desaceleracionRetraso = -20;
            go.AddComponent<NumeroVuelta>();
            go.AddComponent<PosicionEnCarrera>();

            GameObject particulas = Construir.objeto("Particulas", go);
            ruta.particulasVelocidad1 = particulas.AddComponent<ParticleSystem>();
            ruta.particulasVelocidad2 = particulas.AddComponent<ParticleSystem>();
            ruta.particulasCorrer = particulas.AddComponent<ParticleSystem>();
            ruta.particulasRespuestaCorrecta = particulas.AddComponent<ParticleSystem>();
            ruta.particulasTurbo = particulas.AddComponent<ParticleSystem>();
            ruta.particulasNeuroTurbo = particulas.AddComponent<ParticleSystem>();
            ruta.particulasRetraso = particulas.AddComponent<ParticleSystem>();
            ruta.particulasGolpeColision = particulas.AddComponent<ParticleSystem>();
            ruta.particulasAtaque = particulas.AddComponent<ParticleSystem>();

            GameObject carrilGo = Construir.objeto("Carril", go);
            // la pista en blanco no tiene paredes ni obstáculos rígidos: los rayos de los lados y del frente no miran
            // ninguna capa (ni el colisionador propio ni el de un vecino)
            var izqDer = carrilGo.AddComponent<MovimientoIzqDer>();
            izqDer.indiceCarrilInicial = carril;
            izqDer.mascara = 0;
            carrilGo.AddComponent<MovimientoGirar>();
            GameObject modelo = Construir.objeto("Modelo", carrilGo);
            modelo.AddComponent<Animator>();
            modelo.AddComponent<AnimacionJugador>();
            var frente = modelo.AddComponent<MovimientoFrente>();
            frente.movimientoRuta = ruta;
            frente.mascara = 0;
            PanelesComunes.jugadorColor(modelo);
            ruta.objetoFisico = modelo;
            GameObject colisionador = Construir.objeto("Colisionador", carrilGo);
            colisionador.tag = Tags.colisionadorJugador;
            colisionador.AddComponent<BoxCollider>();
            colisionador.AddComponent<Rigidbody>().isKinematic = true;
            colisionador.AddComponent<Competidor>();
            Construir.objeto("ObjetivoCamara", carrilGo).transform.localPosition = new Vector3(0, 3, -6);
            return ruta;
        }
    }
}
