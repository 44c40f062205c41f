/*
 * Drives a computer player by simulating answers. After one turbo at Start, it keeps drawing
 * whether an answer is correct with probability configuracion.probabilidadCorrecto and applies a
 * turbo on success. It then waits a random time between the two limits before the next draw, for
 * as long as the coroutine runs on this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlPC : MonoBehaviour
{
    public EstructConfiguracionControlPC configuracion;

    private MovimientoRuta movimientoRuta;

    // Start is called before the first frame update
    void Start()
    {
        movimientoRuta = GetComponent<MovimientoRuta>();
        aplicarTurboInicial();
        simularRespuesta();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void aplicarModificacionesDueloBlancoNegro()
    {
        ControlPCDuelo controlPCDuelo = gameObject.GetComponent<ControlPCDuelo>();
        if(controlPCDuelo!=null)
        {
            // Replaces the configuration with a harder copy, which takes effect from the next draw
            // and wait.
            configuracion = controlPCDuelo.incrementarDificultadCompetidor(configuracion);
        }
    }

    public void aplicarTurboInicial()
    {
        movimientoRuta.aplicarTurbo();
    }

    public void simularRespuesta()
    {
        EEstadoRespuesta estadoRespuesta = EEstadoRespuesta.incorrecta;
        //Probabilidad de acertar
        if(Random.value <= configuracion.probabilidadCorrecto)
        {
            estadoRespuesta = EEstadoRespuesta.correcta;
        }
        if(estadoRespuesta==EEstadoRespuesta.correcta)
        {
            movimientoRuta.aplicarTurbo();
            StartCoroutine("repetirSimulacion");
        }
        else
        {
            StartCoroutine("repetirSimulacion");
        }
    }

    IEnumerator repetirSimulacion()
    {
        float tiempo = Random.Range(configuracion.limiteInferiorTiempo, configuracion.limiteSuperiorTiempo);
        yield return new WaitForSeconds(tiempo);
        simularRespuesta();
    }
}
