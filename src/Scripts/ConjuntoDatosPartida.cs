/*
 * Loads track and object prefabs by code from the Resources path Ambientes/Mobile. Both getters
 * read from the same folder, and this code never reads the inspector lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConjuntoDatosPartida : MonoBehaviour
{
    //Objetos editoriales
    public List<GameObject> listaPistas;
    public List<GameObject> listaObjetos;

    void Awake()
    {
        
    }

	// Use this for initialization
	void Start ()
    {
        
    }
    
	// Update is called once per frame
	void Update ()
    {
        
    }

    public GameObject getPista(string codigoPista)
    {
        // Resources.Load returns null when no asset exists at the path, and the as-cast gives null
        // for an asset that is not a GameObject, so callers must check the result.
        GameObject gPista=Resources.Load("Ambientes/Mobile/"+codigoPista) as GameObject;
        return gPista;
    }
    public GameObject getObjetos(string codigoObjetos)
    {
        GameObject gObjetos=Resources.Load("Ambientes/Mobile/"+codigoObjetos) as GameObject;
        return gObjetos;
    }
}
