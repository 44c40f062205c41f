/*
 * In race mode with the dueloBlancoNegro objective, keeps only the computer players whose name
 * carries index 1 or 5. Those players drop an obstacle at their competitor's position every 4 to 5
 * seconds. Obstacles go under the scene's obstacle container, and at most 60 are kept, the oldest
 * being destroyed. ControlPC uses incrementarDificultadCompetidor to make a competitor faster and
 * more accurate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlPCDuelo : MonoBehaviour
{
    public GameObject obstaculoH;

    private float reduccionLimiteTiempo = 0.5f;
    private float incrementoProbabilidadCorrecto = 0.05f;
    private AdministradorBusquedas administradorBusquedas;
    private Competidor competidor;
    private GameObject goContenedorObstaculos;
    private List<GameObject> listaObjetosInstanciados;
    private float tiempoInstanciarObjeto = 4.5f;
    private float maxtiempoInstanciarObjeto = 5f;
    private float mintiempoInstanciarObjeto = 4f;
    private int maxObjetosInstanciados = 60;

    // Start is called before the first frame update
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        goContenedorObstaculos = administradorBusquedas.getContenedorObstaculos();
        competidor = GetComponentInChildren<Competidor>();
        listaObjetosInstanciados = new List<GameObject>();
        if(DatosPartida.instancia.modoJuego==EModoJuego.carrera && DatosPartida.instancia.tipoObjetivo==ETipoObjetivo.dueloBlancoNegro)
        {
            // The name must have a '-' followed by an integer as its second part; otherwise
            // int.Parse throws.
            int indice = int.Parse(gameObject.name.Split('-')[1]);

            if(indice!=1 && indice!=5)
            {
                // Every other PC player is deactivated in this mode.
                gameObject.SetActive(false);
            }
            else
            {
                StartCoroutine(instanciarObjetoPorTiempo());
            }
        }
    }

    /// <summary>
    /// Incrementa la dificultad del competidor modificando el tiempo de respuesta como la posibilidad de acertar.
    /// </summary>
    /// <param name="configuracion">Configuración inicial del competidor.</param>
    /// <returns>Estructura con la nueva configuración con la dificultad incrementada.</returns>
    public EstructConfiguracionControlPC incrementarDificultadCompetidor(EstructConfiguracionControlPC configuracion)
    {
        // Returns a new object, so the caller's configuration is left unchanged.
        EstructConfiguracionControlPC configuracionNuevo = new EstructConfiguracionControlPC();

        configuracionNuevo.limiteInferiorTiempo = configuracion.limiteInferiorTiempo;
        configuracionNuevo.limiteSuperiorTiempo = configuracion.limiteSuperiorTiempo;
        configuracionNuevo.probabilidadCorrecto = configuracion.probabilidadCorrecto;

        // Each time limit drops by 0.5 and accuracy rises by 0.05, within floors of 0.5 and 2.5
        // and an accuracy range of 0.5 to 0.95. Example: limits 3 and 6 with 0.7 become 2.5, 5.5
        // and 0.75, and a lower limit of 0.8 becomes 0.5.
        configuracionNuevo.limiteInferiorTiempo= Mathf.Clamp(configuracion.limiteInferiorTiempo - reduccionLimiteTiempo, 0.5f, 10);
        configuracionNuevo.limiteSuperiorTiempo = Mathf.Clamp(configuracion.limiteSuperiorTiempo - reduccionLimiteTiempo, 2.5f, 10);
        configuracionNuevo.probabilidadCorrecto = Mathf.Clamp(configuracion.probabilidadCorrecto + incrementoProbabilidadCorrecto, 0.5f, 0.95f);

        return configuracionNuevo;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void instanciarObjeto()
    {
        GameObject goObstaculo = Instantiate(obstaculoH, competidor.gameObject.transform.position, competidor.gameObject.transform.rotation);
        goObstaculo.transform.parent = goContenedorObstaculos.transform;
        listaObjetosInstanciados.Add(goObstaculo);

        // Adding the 61st obstacle destroys the first one, so the list stays at 60.
        if (listaObjetosInstanciados.Count > maxObjetosInstanciados)
        {
            GameObject m = listaObjetosInstanciados[0];
            listaObjetosInstanciados.RemoveAt(0);
            Destroy(m);
        }
    }

    IEnumerator instanciarObjetoPorTiempo()
    {
        tiempoInstanciarObjeto = Random.Range(mintiempoInstanciarObjeto, maxtiempoInstanciarObjeto);

        yield return new WaitForSeconds(tiempoInstanciarObjeto);
        instanciarObjeto();
        // Each run starts the next one, giving an endless chain with a fresh random delay each
        // time.
        StartCoroutine(instanciarObjetoPorTiempo());
    }
}
