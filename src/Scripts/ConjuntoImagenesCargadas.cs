/*
 * Keeps a single cache of downloaded banner textures, keyed by event code, that survives scene
 * loads. The first instance becomes the shared singleton and creates the empty list. Any later
 * copy destroys itself, so the cache is not reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConjuntoImagenesCargadas : MonoBehaviour
{
    public List<EstructImagenCargada> listaImagenesCargadas;

    public static ConjuntoImagenesCargadas instancia=null;
    void Awake()
    {
        if(instancia==null)
        {
            instancia=this;
            DontDestroyOnLoad(gameObject);

            listaImagenesCargadas=new List<EstructImagenCargada>();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Linear search that returns the first index whose event code equals codigo, or -1 if there is
    /// none; with duplicate codes only the first is found.
    /// </summary>
    public int obtenerIndiceCodigo(string codigo)
    {
        int indiceLista=-1;

        for(int i=0;i<instancia.listaImagenesCargadas.Count;i++)
        {
            if(codigo==listaImagenesCargadas[i].codigoEvento)
            {
                indiceLista=i;
                break;
            }
        }

        return indiceLista;
    }

    void Start ()
    {
    }

    void Update ()
    {
    }
}
