using UnityEngine;

public class Cielo : MonoBehaviour {
    // Atributos Públicos
    public Material materialCielo;

	// Use this for initialization
	void Start () {
        // Replaces the scene-wide skybox once, when this object starts.
        RenderSettings.skybox = materialCielo;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
