/*
 * Serializable list of level entries, each with an enabled flag, a code and a dificultadSuperada
 * value that starts at -1.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EstructProgresionPista {

    public List<EstructProgresionNivel> listaNiveles;
}

[System.Serializable]
public class EstructProgresionNivel {

    public bool habilitado;
    public string codigo="";
    public int dificultadSuperada=-1;
    
}
