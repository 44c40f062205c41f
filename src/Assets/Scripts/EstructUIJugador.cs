/*
 * Groups one player's UI objects: answer option buttons, the question, labels for correct answers,
 * place, lap, coins, score and time, the start and end labels, and panelNeurometro.
 */
using System.Collections.Generic;
using UnityEngine;

public class EstructUIJugador
{
    public List<GameObject> listaBtnOpciones;
    public GameObject lblPregunta;
    public GameObject lblRespuestasCorrectas;
    public GameObject lblPuesto;
    public GameObject lblNumeroVuelta;
    public GameObject lblMonedas;
    public GameObject lblMonedasAzules;
    public GameObject lblPuntuacion;
    public GameObject lblTiempoTranscurrido;
    public GameObject lblPreparacion;
    public GameObject lblPreparacionFin;
    public GameObject panelNeurometro;
}
