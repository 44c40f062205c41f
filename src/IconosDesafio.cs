using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Icon and color lists per challenge type, set in the Inspector; nothing here keeps their lengths
/// equal.
/// </summary>
public class IconosDesafio : MonoBehaviour {

    //listas detalles de los desafios
    public List<Sprite> listaIconosTipoDesafio;
    public List<Color> listaColoresTipoDesafio;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
