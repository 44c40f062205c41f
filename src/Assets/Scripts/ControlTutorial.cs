/*
 * Writes a fixed tutorial setup into the shared DatosPartida singleton: one player, one lap,
 * difficulty zero, a set track and objects code, and the prefabs assigned in the inspector.
 * Nothing runs on its own, so the settings are written only when configurarTutorial is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlTutorial : MonoBehaviour {
    public GameObject prefabPista;
    public GameObject prefabTutorial;

    // Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called up once per frame
	void Update () 
    {
	
	}


    public void configurarTutorial()
    {
        DatosPartida datoPartida = DatosPartida.instancia;

        // These fields overwrite whatever an earlier game left in the singleton, which survives
        // scene loads; fields not set here, such as objetivo or permitirConfiguracion, keep their
        // old values.
        datoPartida.tipoPartida = ETipoPartida.tutorial;
        datoPartida.modoJuego = EModoJuego.carrera;
        datoPartida.tipoObjetivo = ETipoObjetivo.ninguno;

        datoPartida.eventoPatrocinado = false;
        datoPartida.codigoEvento = string.Empty;
        datoPartida.urlImagenPatrocinador = string.Empty;

        datoPartida.totalVueltas = 1;
        datoPartida.dificultad = 0;
        datoPartida.dificultadNivelProgresivo = 0;
        datoPartida.incrementarDificultadSegunTiempo = false;
        datoPartida.utilizarJugadoresPC = false;
        datoPartida.utilizarGamePad = false;

        datoPartida.codigoNivel = string.Empty;
        datoPartida.codigoPista = "R-001";
        datoPartida.codigoObjetos = "R-001-Obj-000";
        datoPartida.cantidadJugadores = 1;

        datoPartida.suma = true;
        datoPartida.resta = true;
        datoPartida.multiplicacion = true;
        datoPartida.division = false;


        // A new list replaces the old one instead of clearing it, so these three codes are the
        // only entries.
        datoPartida.listaCodigosDificultad = new List<string>();
        datoPartida.listaCodigosDificultad.Add("S-O2-001");
        datoPartida.listaCodigosDificultad.Add("R-O2-001");
        datoPartida.listaCodigosDificultad.Add("M-O2-001");

        datoPartida.prefabPista = this.prefabPista;
        datoPartida.prefabObjetos = this.prefabTutorial;
    }
}
