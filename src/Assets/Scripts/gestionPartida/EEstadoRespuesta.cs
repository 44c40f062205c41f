using UnityEngine;

public enum EEstadoRespuesta
{
    correcta,
    incorrecta
}
