/*
 * Serializable data holders. EstructNivelProgresivo carries the settings of one progressive level:
 * game mode, objective, codes, lap count, time-based difficulty steps, whether PC players are
 * used, and which of the four arithmetic operations are on. The two smaller classes are the
 * per-level and per-event records that OperacionesDatos writes to PlayerPrefs as JSON and reads
 * back.
 */
using UnityEngine;

[System.Serializable]
public class EstructNivelProgresivo {
    //---------------------------------
    // REGLAS PARA LA PROGRESIÓN
    //---------------------------------
    public EModoJuego modoJuego;
    public ETipoObjetivo tipoObjetivo;

    public int objetivo;

    public int indiceDesafio;
    public int dificultad;
    public string codigo="";
    public string codigoPista = "";
    public string codigoObjetos = "";

    public int totalVueltas = 3;
    public bool incrementarDificultadSegunTiempo = true;
    public int segundosIncrementoDificultad = 9;

    public bool utilizarJugadoresPC = true;

    public bool suma = true;
    public bool resta = true;
    public bool multiplicacion = true;
    public bool division = true;


    public int dificultadOperaciones = 1;

    public string listaCodigosDificultad = "";

}

[System.Serializable]
public class EstructNivelProgresivoGuardado
{
    public string codigo = "";
    public int dificultad;
    public float puntuacion;
}

[System.Serializable]
public class EstructEventoGuardado
{
    public string codigo = "";
    public float puntuacion;
}
