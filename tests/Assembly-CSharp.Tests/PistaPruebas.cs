// Los competidores PC y la pista: la dificultad y los colores de los PC, su cambio de carril, el puesto según el
// recorrido, el armado de la pista y lo que hace cada objeto de la pista cuando le llega el mensaje de trigger o colisión.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Pruebas
{
    public class PistaPruebas
    {
        /// <summary>
        /// Finds a PC competitor by child name, "PC-1" to "PC-5", under the PC players object.
        /// </summary>
        static Competidor competidor(string pc) => Carrera.busquedas().getJugadoresPC().transform.Find(pc).GetComponentInChildren<Competidor>();

        /// <summary>
        /// Sends the message straight to the object without physics: OnTriggerEnter gets the
        /// competitor's Collider, any other message gets a Collision made from that Collider, so
        /// the object's handler runs as if touched.
        /// </summary>
        static void tocar<T>(T objeto, Competidor c, string mensaje = "OnTriggerEnter") where T : Component =>
            objeto.SendMessage(mensaje, mensaje == "OnTriggerEnter" ? c.GetComponent<Collider>() : (object)new Collision(c.GetComponent<Collider>()));

        [Fact]
        public void LosPCTomanLaDificultadYColoresDistintosCorrenYVanACarrilesSeguros()
        {
            using var entorno = new Entorno();
            // The difficulty is set to 3 on the returned data before the race starts.
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 3, true, ETipoPregunta.suma).dificultad = 3;
            Carrera.iniciar();
            GameObject pcs = Carrera.busquedas().getJugadoresPC();
            var colores = new HashSet<string>();
            // dificultad 3 más el nivel progresivo 1: el campeón (1,5 s, 3 s, 0,9), al que ControlPC siempre le quita 0,5 s
            // a los tiempos y le suma 0,05 a la probabilidad de acertar
            foreach (ControlPC pc in pcs.GetComponentsInChildren<ControlPC>())
            {
                // Every PC is expected to carry these same values.
                Assert.Equal((1f, 2.5f, 0.95f),
                    (pc.configuracion.limiteInferiorTiempo, pc.configuracion.limiteSuperiorTiempo, pc.configuracion.probabilidadCorrecto));
                // Material names go into a set so duplicate colours collapse into one entry.
                colores.Add(pc.GetComponentInChildren<SkinnedMeshRenderer>().material.name);
            }
            // Five PCs, five distinct colours.
            Assert.Equal(5, colores.Count);
            Assert.DoesNotContain("Rojo-Traje", colores);     // el color del jugador
            Assert.DoesNotContain("Blanco-Traje", colores);   // las armaduras blanca y negra quedan para el jugador
            Assert.DoesNotContain("Negro-Traje", colores);

            Motor.ejecutar(250);   // el jugador no contesta: los cinco PC lo pasan
            // Position "6" is last of the six runners.
            Assert.Equal("6", Carrera.texto("PanelIndicadores/TxtPuesto").text);

            Competidor pc1 = competidor("PC-1");
            // After MoverACarrilesSeguros, PC-1's local x must end between -2 and 2, with a 0.01
            // margin.
            tocar(Object.FindObjectOfType<MoverACarrilesSeguros>(), pc1);
            Motor.ejecutar(40);
            Assert.InRange(pc1.getMovimientoIzqDer().transform.localPosition.x, -2.01f, 2.01f);
            // MoverACarrilInicial takes PC-1 to local x = -6, checked to 2 decimals after 50
            // steps.
            tocar(Object.FindObjectOfType<MoverACarrilInicial>(), pc1);
            Motor.ejecutar(50);
            Assert.Equal(-6f, pc1.getMovimientoIzqDer().transform.localPosition.x, 2);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void LaPistaSeArmaConSusObjetosYCadaObjetoActuaSobreElCompetidor()
        {
            using var entorno = new Entorno();
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 3, true, ETipoPregunta.multiplicacion);
            Carrera.iniciar();
            // The route is expected to have 25 children and there are 4 segment containers; the
            // first child of the first container is kept to check later replacement.
            Assert.Equal(25, Carrera.busquedas().getRuta().transform.childCount);
            ContenedorSegmentos[] segmentos = Object.FindObjectsOfType<ContenedorSegmentos>();
            Assert.Equal(4, segmentos.Length);
            Transform segmento = segmentos[0].transform.GetChild(0);
            Assert.StartsWith("Plataforma-", segmento.Find("Plataforma").GetComponent<MeshRenderer>().material.name);
            Assert.Equal(4, Object.FindObjectOfType<ContenedorObjetos>().transform.childCount);   // el patrón y sus 3 objetos

            Competidor jugador = Carrera.jugador().GetComponentInChildren<Competidor>();
            Moneda moneda = Object.FindObjectOfType<Moneda>();
            // Touching a coin gives the player 1 coin and deactivates it; the obstacle then makes
            // the player slip and takes the coin away.
            tocar(moneda, jugador);
            Assert.Equal(1, jugador.getMonedas());
            Assert.False(moneda.gameObject.activeSelf);
            tocar(Object.FindObjectOfType<Obstaculo>(), jugador);
            Assert.Equal(EEstadoCompetidor.Resbalando, jugador.getEstadoCompetidor());
            Assert.Equal(0, jugador.getMonedas());

            // The ETipoObjeto value cast to int indexes prefabsObjetos; one frame passes so the
            // new objects are running before they are touched.
            var obstaculoH = (GameObject)Object.Instantiate(Ejemplo.PistasJuego.obstaculoH);
            var hielo = (GameObject)Object.Instantiate(Ejemplo.PistasJuego.prefabsObjetos[(int)ETipoObjeto.BloqueHielo]);
            Motor.avanzarFrame();
            tocar(obstaculoH.GetComponent<ObstaculoH>(), competidor("PC-1"));
            // The horizontal obstacle leaves PC-1 in Normal.
            Assert.Equal(EEstadoCompetidor.Normal, competidor("PC-1").getEstadoCompetidor());
            // The ice and light blocks respond to OnCollisionEnter rather than the trigger; both
            // make their PC slip.
            tocar(hielo.GetComponent<BloqueHielo>(), competidor("PC-1"), "OnCollisionEnter");
            tocar(Object.FindObjectOfType<BloqueLiviano>(), competidor("PC-2"), "OnCollisionEnter");
            Assert.Equal(EEstadoCompetidor.Resbalando, competidor("PC-1").getEstadoCompetidor());
            Assert.Equal(EEstadoCompetidor.Resbalando, competidor("PC-2").getEstadoCompetidor());
            tocar(Object.FindObjectOfType<PanelIncrementoVelocidad>(), competidor("PC-3"));
            Assert.True(competidor("PC-3").getMovimientoRuta().particulasTurbo.isPlaying);

            // The game asks only multiplication, yet after this object the question is expected to
            // contain " + ".
            tocar(Object.FindObjectOfType<ObjetoCambiarPregunta>(), jugador);
            Assert.Contains(" + ", Carrera.pregunta());

            MovimientoRuta pc4 = competidor("PC-4").getMovimientoRuta();
            tocar(Object.FindObjectOfType<DetenerJugadores>(), competidor("PC-4"));
            // PC-4's progress is recorded after DetenerJugadores and must be unchanged after 160
            // steps.
            float recorrido = pc4.getPorcentajeTotalRecorrido();
            Transform anterior = segmento;
            tocar(Object.FindObjectOfType<RecargarSegmentos>(), jugador);
            Motor.ejecutar(160);
            Assert.Equal(recorrido, pc4.getPorcentajeTotalRecorrido());
            // Unity's == on a destroyed object returns true, which is how the replaced segment is
            // detected.
            Assert.True(anterior == null && segmentos[0].transform.childCount == 1);   // el segmento se cambió por otro

            CaidaAlVacio vacio = Object.FindObjectOfType<CaidaAlVacio>();
            tocar(vacio, competidor("PC-5"));
            // A PC falling into the void drops to 6th; the player falling moves the game to end
            // preparation with the failure text.
            Assert.Equal(6, competidor("PC-5").GetComponentInParent<PosicionEnCarrera>().getPosicion());
            tocar(vacio, jugador);
            Assert.Equal(EstadoJuego.PreparacionFinNivel, Carrera.juego().getEstado());
            Assert.False(Carrera.busquedas().getPanelJugador1().transform.Find("PanelPregunta").gameObject.activeSelf);
            Assert.Equal(Carrera.textos.levelFailed, Carrera.texto("PanelPreparacionFin/LblPreparacionFin").text);
            Assert.Empty(Motor.errores);
        }

        [Fact]
        public void ElCorredorPisaElPisoSaltaYAterrizaYAtacandoRompeElBloqueLivianoQueSinAtacarLoRetrasa()
        {
            using var entorno = new Entorno();
            Carrera.partida(ETipoPartida.progresivo, EModoJuego.carrera, ETipoObjetivo.posicion, 1, 3, true, ETipoPregunta.suma);
            Carrera.iniciar();
            Transform corredor = Carrera.jugador().transform;
            Motor.ejecutar(10);
            // After 10 steps the runner stands at height 0, to 3 decimals.
            Assert.Equal(0f, corredor.position.y, 3);
            Motor.clic(GameObject.Find("BtnSaltar"));
            // The jump must rise above 1.5 within 50 steps, then come back to exactly 0 within
            // 100.
            Assert.True(Motor.ejecutarHasta(() => corredor.position.y > 1.5f, 50));
            Assert.True(Motor.ejecutarHasta(() => corredor.position.y == 0, 100));

            Competidor jugador = corredor.GetComponentInChildren<Competidor>();
            BloqueLiviano bloque = Object.FindObjectOfType<BloqueLiviano>();
            // Attack is pressed before the collision; Unity destroys objects at the end of the
            // frame, so bloque == null is only true after avanzarFrame.
            Motor.clic(GameObject.Find("BtnAtacar"));
            tocar(bloque, jugador, "OnCollisionEnter");
            Motor.avanzarFrame();
            Assert.True(bloque == null);
            Assert.Equal(EEstadoCompetidor.Atacando, jugador.getEstadoCompetidor());
            Motor.ejecutar(40);   // pasa el ataque (0,6 s)
            // The ETipoObjeto.Bloque prefab carries a BloqueLiviano; hit without attacking, it
            // makes the runner slip and stays in the scene.
            var otro = (GameObject)Object.Instantiate(Ejemplo.PistasJuego.prefabsObjetos[(int)ETipoObjeto.Bloque]);
            tocar(otro.GetComponent<BloqueLiviano>(), jugador, "OnCollisionEnter");
            Assert.Equal(EEstadoCompetidor.Resbalando, jugador.getEstadoCompetidor());
            Assert.True(otro != null);
            Assert.Empty(Motor.errores);
        }
    }
}
