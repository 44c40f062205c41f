// Los prefabs de la carrera, en blanco (sin modelos ni arte), con los componentes y nombres de hijos que buscan los
// scripts: cada pista "R-00n" y cada disposición de objetos "R-00n-Obj-00m" quedan en Resources bajo
// "Ambientes/Mobile/<código>" (ConjuntoDatosPartida las carga de ahí), y los prefabs de escena de segmentos, objetos,
// materiales y explosiones los toma el constructor de la escena juego.
using System.Collections.Generic;
using UnityEngine;

namespace Ejemplo
{
    public static class PistasJuego
    {
        // Semiejes de la elipse que recorre cada pista.
        static readonly Vector2[] formas = { new Vector2(30, 15), new Vector2(40, 18), new Vector2(35, 25) };
        const int puntosRuta = 24;
        public const int capaPiso = 8;   // la capa del piso, la única que mira el rayo de MovimientoRuta

        public static List<GameObject> prefabsObjetos;       // en el orden de ETipoObjeto
        public static List<GameObject> prefabsSegmentos;
        public static List<Material> materialesPlataformas;
        public static GameObject obstaculoH, explosion, patronObjetos;

        public static void registrar()
        {
            materialesPlataformas = new List<Material>();
            for (int i = 1; i <= 4; i++) materialesPlataformas.Add(PanelesComunes.material("Plataforma-" + i));
            explosion = Motor.crearPrefab("Explosion", typeof(ParticleSystem));
            obstaculoH = prefabTrigger<ObstaculoH>("ObstaculoH");
            prefabsObjetos = new List<GameObject>
            {
                prefabTrigger<Moneda>("Moneda"),
                prefabBloque<BloqueLiviano>("BloqueLiviano"),
                prefabTrigger<PanelIncrementoVelocidad>("TurboPad"),
                prefabTrigger<Obstaculo>("ObstaculoResbalar"),
                prefabTrigger<MonedaAzul>("MonedaAzul"),
                prefabBloque<BloqueHielo>("BloqueHielo"),
                prefabTrigger<Obstaculo>("ObstaculoResbalarHielo"),
                prefabTrigger<Obstaculo>("ObstaculoResbalarArena"),
            };
            foreach (ETipoPregunta tipo in new[] { ETipoPregunta.suma, ETipoPregunta.resta, ETipoPregunta.multiplicacion, ETipoPregunta.division })
            {
                GameObject cambio = prefabTrigger<ObjetoCambiarPregunta>("CambiarPregunta-" + tipo);
                cambio.GetComponent<ObjetoCambiarPregunta>().tipoPregunta = tipo;
                prefabsObjetos.Add(cambio);
            }
            prefabsObjetos.Add(Motor.crearPrefab("CambiarPreguntaMix"));   // ningún script del código hace la mezcla: marcador en blanco

            patronObjetos = Motor.crearPrefab("PatronObjetos");
            for (int i = 0; i < 3; i++) Construir.objeto("Punto-" + (i + 1), patronObjetos).transform.localPosition = new Vector3((i - 1) * 2, 0, 0);

            prefabsSegmentos = new List<GameObject>();
            for (int i = 1; i <= 4; i++) prefabsSegmentos.Add(prefabSegmento("Segmento-" + i, i));

            for (int n = 1; n <= formas.Length; n++)
            {
                string pista = "R-" + n.ToString("000");
                Resources.registrar("Ambientes/Mobile/" + pista, prefabPista(pista, formas[n - 1]));
                for (int m = 0; m <= 3; m++)
                {
                    string objetos = pista + "-Obj-" + m.ToString("000");
                    Resources.registrar("Ambientes/Mobile/" + objetos, prefabObjetosPista(objetos, formas[n - 1], m));
                }
            }
        }

        // Un punto de la elipse de la pista: la vuelta empieza en el origen (porcentaje 0) y avanza hacia +x.
        static Vector3 puntoPista(Vector2 forma, float porcentaje)
        {
            float a = porcentaje * 2 * Mathf.PI;
            return new Vector3(forma.x * Mathf.Sin(a), 0, forma.y * (1 - Mathf.Cos(a)));
        }

        static GameObject prefabTrigger<T>(string nombre) where T : Component
        {
            GameObject p = Motor.crearPrefab(nombre);
            p.AddComponent<BoxCollider>().isTrigger = true;
            p.AddComponent<T>();
            return p;
        }

        static GameObject prefabBloque<T>(string nombre) where T : Component
        {
            GameObject p = Motor.crearPrefab(nombre, typeof(BoxCollider), typeof(MeshRenderer), typeof(T));
            p.tag = Tags.bloque;
            return p;
        }

        static GameObject prefabSegmento(string nombre, int n)
        {
            GameObject s = Motor.crearPrefab(nombre);
            GameObject plataforma = Construir.objeto("Plataforma", s);
            plataforma.AddComponent<MeshRenderer>();
            s.AddComponent<AsignarColorPlataformas>().listaObjetos = new List<GameObject> { plataforma };
            for (int i = 0; i < n; i++)
            {
                var moneda = Construir.objeto<PlaceHolderObjeto>("PlaceHolderMoneda-" + (i + 1), s);
                moneda.tipoObjeto = ETipoObjeto.Moneda;
                moneda.transform.localPosition = new Vector3(i * 2 - 2, 1, 0);
            }
            var lista = Construir.objeto<PlaceHolderLista>("PlaceHolderLista", s);
            lista.probabilidadInstanciar = 50;
            lista.listaPrefabs = new List<GameObject> { prefabsObjetos[(int)ETipoObjeto.BloqueHielo], prefabsObjetos[(int)ETipoObjeto.ObstaculoResbalar] };
            return s;
        }

        static GameObject trigger(string nombre, GameObject padre, Vector3 posicion)
        {
            GameObject t = Construir.objeto(nombre, padre);
            t.transform.localPosition = posicion;
            t.AddComponent<BoxCollider>().isTrigger = true;
            return t;
        }

        static GameObject prefabPista(string codigo, Vector2 forma)
        {
            GameObject pista = Motor.crearPrefab(codigo);
            GameObject ruta = Construir.objeto("Ruta", pista);
            for (int i = 0; i <= puntosRuta; i++)
            {
                var punto = Construir.objeto<PuntoRuta>("PuntoRuta-" + (i + 1).ToString("000"), ruta);
                punto.transform.localPosition = puntoPista(forma, i / (float)puntosRuta);
            }
            GameObject plataforma = Construir.objeto("Plataforma", pista);
            plataforma.AddComponent<MeshRenderer>();
            plataforma.AddComponent<AsignarColorPlataformas>().listaObjetos = new List<GameObject> { plataforma };
            // el piso: una caja bajo la elipse y sus carriles (±6), con la cara de arriba a la altura de la ruta
            plataforma.layer = capaPiso;
            var piso = plataforma.AddComponent<BoxCollider>();
            piso.center = new Vector3(0, -0.5f, forma.y);
            piso.size = new Vector3(2 * forma.x + 16, 1, 2 * forma.y + 16);

            GameObject segmentos = Construir.objeto("Segmentos", pista);
            var contenedores = new List<ContenedorSegmentos>();
            for (int i = 1; i <= 4; i++)
            {
                var c = Construir.objeto<ContenedorSegmentos>("Segmento-" + i, segmentos);
                c.transform.localPosition = puntoPista(forma, (i - 0.5f) / 4f);
                contenedores.Add(c);
            }
            trigger("Meta", pista, Vector3.zero).AddComponent<RecargarSegmentos>().listaContenedorSegmentos = contenedores;
            trigger("Vacio", pista, new Vector3(0, -20, forma.y)).AddComponent<CaidaAlVacio>();
            trigger("CarrilInicial", pista, puntoPista(forma, 0.1f)).AddComponent<MoverACarrilInicial>();
            trigger("SaltoAutomatico", pista, puntoPista(forma, 0.3f)).AddComponent<SaltoAutomatico>();
            trigger("SaltoOAtaqueAutomatico", pista, puntoPista(forma, 0.55f)).AddComponent<SaltoOAtaqueAutomatico>();
            trigger("ZonaFin", pista, puntoPista(forma, 0.99f)).AddComponent<DetenerJugadores>();

            // los carriles -1, 0 y 1 libres de obstáculos para los competidores PC
            GameObject carriles = trigger("CarrilesSeguros", pista, puntoPista(forma, 0.7f));
            var seguros = carriles.AddComponent<MoverACarrilesSeguros>();
            seguros.carrilesSeguros = new EstructCarriles { carrilIzq_1 = true, carril_0 = true, carrilDer_1 = true };
            GameObject carril(int indice)
            {
                var p = Construir.objeto<PuntoRuta>("Carril" + (indice < 0 ? "Izq" : indice > 0 ? "Der" : "") + "_" + Mathf.Abs(indice), carriles);
                p.transform.localPosition = new Vector3(indice * 2, 0, 0);
                return p.gameObject;
            }
            seguros.carriles = new EstructCarrilesObj
            {
                carrilIzq_3 = carril(-3), carrilIzq_2 = carril(-2), carrilIzq_1 = carril(-1), carril_0 = carril(0),
                carrilDer_1 = carril(1), carrilDer_2 = carril(2), carrilDer_3 = carril(3)
            };
            return pista;
        }

        // Disposición de objetos m de una pista: 000 es la del tutorial (monedas y los avisos del tutorial); 001 a 003
        // suman obstáculos, turbo, monedas azules y objetos que cambian la pregunta.
        static GameObject prefabObjetosPista(string codigo, Vector2 forma, int m)
        {
            GameObject raiz = Motor.crearPrefab(codigo);
            void colocar(ETipoObjeto tipo, float porcentaje, int carril)
            {
                var p = Construir.objeto<PlaceHolderObjeto>("PlaceHolder" + tipo + "-" + raiz.transform.childCount, raiz);
                p.tipoObjeto = tipo;
                p.transform.localPosition = puntoPista(forma, porcentaje) + new Vector3(0, 1, carril * 2);
            }
            for (int i = 0; i < 6; i++) colocar(ETipoObjeto.Moneda, 0.05f + i * 0.15f, i % 3 - 1);
            if (m == 0)
            {
                GameObject avisos = Construir.objeto("TriggersTutorial", raiz);
                int k = 0;
                foreach (ETipoTriggerTutorial t in System.Enum.GetValues(typeof(ETipoTriggerTutorial)))
                    trigger("TriggerTutorial-" + t, avisos, puntoPista(forma, 0.02f + 0.06f * k++)).AddComponent<TriggerTutorial>().triggerTutorial = t;
                return raiz;
            }
            colocar(ETipoObjeto.TurboPad, 0.2f, 0);
            colocar(ETipoObjeto.ObstaculoResbalar, 0.4f, m - 2);
            colocar(ETipoObjeto.Bloque, 0.6f, 1 - m);
            colocar(ETipoObjeto.CambiarPreguntaSuma + (m - 1), 0.8f, 0);
            var contenedor = Construir.objeto<ContenedorObjetos>("ContenedorObjetos", raiz);
            contenedor.transform.localPosition = puntoPista(forma, 0.5f);
            contenedor.listaPrefabPatron = new List<GameObject> { patronObjetos };
            contenedor.listaObjetos = new List<EstructPatronObjeto>
            {
                new EstructPatronObjeto { prefabObjeto = prefabsObjetos[(int)ETipoObjeto.Moneda], desplazamiento = new Vector3(0, 1, 0) },
                new EstructPatronObjeto { prefabObjeto = prefabsObjetos[(int)ETipoObjeto.BloqueHielo], desplazamiento = Vector3.zero }
            };
            // las 8 monedas azules: AdministradorMonedasAzules las quita si el objetivo no es de monedas azules
            GameObject azules = Construir.objeto("MonedasAzules", raiz);
            azules.AddComponent<AdministradorMonedasAzules>();
            for (int i = 0; i < 8; i++)
            {
                GameObject grupo = Construir.objeto("GrupoMonedaAzul-" + (i + 1), azules);
                grupo.transform.localPosition = puntoPista(forma, 0.1f + i * 0.1f) + new Vector3(0, 3, 0);
                trigger("MonedaAzul", grupo, Vector3.zero).AddComponent<MonedaAzul>();
                Construir.objeto<IndicadorSalto>("IndicadorSalto", grupo);
            }
            return raiz;
        }
    }
}
