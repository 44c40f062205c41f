/*
 * Serializable set of events: the sponsored event list plus one separate time-attack event.
 */
using System.Collections.Generic;

[System.Serializable]
public class EstructEventos {
    public List<EstructEvento> listaEventosPatrocinados;
    public EstructEvento eventoTimeAttack;
}
