// Escena juego: la carrera para lo que tenga DatosPartida (nivel progresivo, evento, tutorial, multijugador o modo
// infinito), con los objetos que la escena tendría en Unity: el objeto Juego, la interfaz (InterfazJuego), los
// 4 grupos de jugador humano y los PC (CompetidoresJuego), los administradores, la música, el confeti, los rótulos,
// la ruta con su creador y los prefabs de escena de la pista (PistasJuego).
// Si se entra directo a la escena (--escena juego) sin que otra escena haya llenado DatosPartida, se juega un nivel
// progresivo por defecto: el primer desafío de sumas (S-001), carrera de 2 vueltas contra los PC en la pista R-001.
using System.Collections.Generic;
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaJuego
    {
        public static void construir()
        {
            Construir.persistentes();
            UnityEngine.UI.Text.silenciar = true;
            try { construirEscena(); }
            finally { UnityEngine.UI.Text.silenciar = false; }
        }

        static void construirEscena()
        {
            // al arrancar directo en esta escena, DatosPartida recién creado aún no corre su Awake
            DatosPartida datos = DatosPartida.instancia ?? Object.FindObjectOfType<DatosPartida>();
            AdministradorBusquedas b = Construir.busquedas();
            if (datos.prefabPista == null && string.IsNullOrEmpty(datos.codigoPista)) nivelPorDefecto(datos);

            // el objeto Juego va primero: su inicio configura la partida antes que los demás
            GameObject juego = b.juego = Construir.objeto("Juego");
            juego.AddComponent<Juego>();
            var configuracion = juego.AddComponent<ConfiguracionPartida>();
            juego.AddComponent<Preparacion>();
            juego.AddComponent<PosicionesCompetidores>();
            juego.AddComponent<ControlVueltas>();
            juego.AddComponent<LayoutJugadores>().listaLayoutsJugadores = layouts();
            juego.AddComponent<AjustesUI>();

            var ui = Construir.objeto<AdministradorUI>("AdministradorUI");
            b.administradorUI = ui.gameObject;
            InterfazJuego.construir(b, ui, configuracion);
            Construir.objeto<Teclado>("Teclado").guiAcciones = b.panelesJugador[0].GetComponentInChildren<GUIAcciones>();
            // los deslizamientos en la pantalla mueven al jugador 1 (TxtSwipe dice cuál se reconoció); Swipe2, el control
            // táctil anterior, queda apagado: los dos a la vez harían dos acciones por cada deslizamiento
            var swipe = Construir.objeto<Swipe3>("Swipe");
            swipe.guiAcciones = b.panelesJugador[0].GetComponentInChildren<GUIAcciones>();
            swipe.txtTemp = Construir.texto("TxtSwipe", ui.canvas);
            var swipe2 = swipe.gameObject.AddComponent<Swipe2>();
            swipe2.guiAcciones = swipe.guiAcciones;
            swipe2.txtTemp = swipe.txtTemp;
            swipe2.enabled = false;
            Construir.objeto<AdministradorInput>("AdministradorInput");

            var preguntas = Construir.objeto<AdministradorNivelesPreguntas>("AdministradorNivelesPreguntas", b.gameObject);
            preguntas.datosNivelesDificultad = Construir.archivo("Datos/nivelesDificultadPreguntas.json");
            b.administradorNivelesPreguntas = preguntas.gameObject;
            var explosiones = Construir.objeto<AdministradorExplosiones>("AdministradorExplosiones", b.gameObject);
            explosiones.prefabExplosionFuerteBloqueLiviano = explosiones.prefabExplosionSuaveBloqueLiviano = PistasJuego.explosion;
            explosiones.prefabExplosionFuerteRoca = explosiones.prefabExplosionSuaveRoca = explosiones.prefabExplosionItem = PistasJuego.explosion;
            b.administradorExplosiones = explosiones.gameObject;
            var banderas = Construir.objeto<AdministradorBanderas>("AdministradorBanderas", b.gameObject);
            Sprite bandera = PanelesComunes.imagen("Bandera");
            banderas.listaImagenes = new List<Sprite>();
            for (int i = 0; i < 255; i++) banderas.listaImagenes.Add(bandera);
            b.administradorBanderas = banderas.gameObject;

            CompetidoresJuego.construir(b, configuracion);

            GameObject musica = b.musica = Construir.objeto("Musica");
            Construir.rellenarArte(musica.AddComponent<AudioSource>());
            musica.AddComponent<Musica>();
            GameObject confeti = b.confetti = Construir.objeto("Confetti");
            confeti.AddComponent<ParticleSystem>();
            confeti.AddComponent<Confetti>();
            b.rotulos = rotulos();
            Construir.objeto<CargarImagen>("CargarImagen"); // la imagen del patrocinador del evento, si aún no se descargó
            b.posicionInicialCamara = Construir.objeto("PosicionInicialCamara");
            b.posicionInicialCamara.transform.position = new Vector3(0, 5, -10);

            // la pista: la ruta que recorren los competidores, su creador (donde se instancian la pista y los objetos)
            // y los prefabs que usan los segmentos y los objetos de la pista
            b.ruta = Construir.objeto("Ruta");
            b.creadorRuta = Construir.objeto<CreadorRuta>("CreadorRuta").gameObject;
            b.contenedorObstaculos = Construir.objeto("ContenedorObstaculos");
            b.prefabsSegmentos = Construir.objeto<PrefabsSegmentos>("PrefabsSegmentos").gameObject;
            b.prefabsSegmentos.GetComponent<PrefabsSegmentos>().listaPrefabsSegmentos = PistasJuego.prefabsSegmentos;
            b.prefabsObjetos = Construir.objeto<PrefabsObjetos>("PrefabsObjetos").gameObject;
            b.prefabsObjetos.GetComponent<PrefabsObjetos>().listaPrefabs = PistasJuego.prefabsObjetos;
            b.prefabsMaterialesPlataformas = Construir.objeto<PrefabsMaterialesPlataformas>("PrefabsMaterialesPlataformas").gameObject;
            b.prefabsMaterialesPlataformas.GetComponent<PrefabsMaterialesPlataformas>().listaPrefabsMateriales = PistasJuego.materialesPlataformas;
        }

        // El nivel por defecto al entrar directo a la escena, puesto como lo pone AdministradorNiveles.actualizarDatosPartida.
        static void nivelPorDefecto(DatosPartida datos)
        {
            datos.tipoPartida = ETipoPartida.progresivo;
            datos.cantidadJugadores = 1;
            datos.codigoEvento = string.Empty;
            datos.eventoPatrocinado = false;
            datos.permitirConfiguracion = false;
            datos.utilizarGamePad = false;
            datos.modoJuego = EModoJuego.carrera;
            datos.tipoObjetivo = ETipoObjetivo.posicion;
            datos.objetivo = 1;
            datos.codigoPista = "R-001";
            datos.codigoObjetos = "R-001-Obj-001";
            datos.totalVueltas = 2;
            datos.utilizarJugadoresPC = true;
            datos.suma = true; datos.resta = false; datos.multiplicacion = false; datos.division = false;
            datos.dificultad = 1;
            datos.incrementarDificultadSegunTiempo = true;
            datos.segundosIncrementoDificultad = 9;
            datos.listaCodigosDificultad = new List<string> { "S-O2-001", "S-O2-002" };
            datos.codigoNivel = "S-001";
            var conjunto = Construir.objeto<ConjuntoDatosPartida>("ConjuntoDatosPartida");
            datos.prefabPista = conjunto.getPista(datos.codigoPista);
            datos.prefabObjetos = conjunto.getObjetos(datos.codigoObjetos);
        }

        // Vista y anclas del panel de cada jugador para 1, 2 y 4 jugadores (3 jugadores usan la de 4).
        static List<EstructLayoutJugador> layouts()
        {
            var lista = new List<EstructLayoutJugador>();
            void agregar(int n, int cantidad, Rect vista) => lista.Add(new EstructLayoutJugador
            {
                numeroJugador = n, cantidadJugadores = cantidad, viewPort = vista,
                panel = new EstructLayoutJugador.EstructAnclasPanel { anchorMin = new Vector2(vista.x, vista.y), anchorMax = new Vector2(vista.x + vista.width, vista.y + vista.height) }
            });
            agregar(1, 1, new Rect(0, 0, 1, 1));
            agregar(1, 2, new Rect(0, 0, 0.5f, 1)); agregar(2, 2, new Rect(0.5f, 0, 0.5f, 1));
            agregar(1, 4, new Rect(0, 0.5f, 0.5f, 0.5f)); agregar(2, 4, new Rect(0.5f, 0.5f, 0.5f, 0.5f));
            agregar(3, 4, new Rect(0, 0, 0.5f, 0.5f)); agregar(4, 4, new Rect(0.5f, 0, 0.5f, 0.5f));
            return lista;
        }

        // Los rótulos de patrocinadores a lo largo de la pista.
        static GameObject rotulos()
        {
            var grupo = Construir.objeto<Rotulos>("Rotulos");
            grupo.colorCuadros = Color.white; grupo.colorFondo = Color.gray;
            for (int i = 1; i <= 2; i++)
            {
                var rotulo = Construir.objeto<Rotulo>("Rotulo-" + i, grupo.gameObject);
                rotulo.tipoRotudo = i == 1 ? ETipoRotulo.banner : ETipoRotulo.cuadrado;
                rotulo.indicePrioridadPatrocinador = i - 1;
                rotulo.objFondo = Construir.objeto("Fondo", rotulo.gameObject);
                rotulo.objFondo.AddComponent<MeshRenderer>();
                GameObject cuadro = Construir.objeto("Cuadro", rotulo.gameObject);
                cuadro.AddComponent<SpriteRenderer>();
                rotulo.listaObjCuadros = new List<GameObject> { cuadro };
                rotulo.listaRenderers = new List<SpriteRenderer> { Construir.objeto<SpriteRenderer>("Imagen", rotulo.gameObject) };
            }
            return grupo.gameObject;
        }
    }
}
