using System.Collections.Generic;

/// <summary>Un nivel de dificultad de las preguntas de una operación: su código, la probabilidad de usarlo
/// y el rango de cada operando.</summary>
[System.Serializable]
public class EstructNivelDificultadPreguntas
{
    public string codigo = "";
    /// <summary>
    /// A level that is never assigned a value keeps the default of 100.
    /// </summary>
    public int probabilidad = 100;
    public List<EstructPropiedadesOperando> listaPropiedadesOperandos;
}
