using UnityEngine;

/// <summary>
/// Only holds the ocultarPista flag; this class never reads it.
/// </summary>
public class VisibilidadPista : MonoBehaviour {

    public bool ocultarPista;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
