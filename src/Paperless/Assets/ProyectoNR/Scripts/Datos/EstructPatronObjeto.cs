/*
 * Serializable pairing of a prefab with a Vector3 offset, editable in the Unity Inspector.
 */
using UnityEngine;

[System.Serializable]
public class EstructPatronObjeto {
    public GameObject prefabObjeto;
    public Vector3 desplazamiento;
}
