/*
 * Downloads the banner image for the current sponsored event, at most once per event code, and
 * stores it in the shared ConjuntoImagenesCargadas list. Start checks that list for DatosPartida's
 * event code. If no entry matches, it starts the download coroutine and keeps this object alive
 * across scene loads. The coroutine destroys the object when the request ends, whether it failed
 * or succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CargarImagen : MonoBehaviour
{
    //Objetos
    AdministradorBusquedas administradorBusquedas;
    GameObject rotulos;


    // Use this for initialization
    void Start ()
    {
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        rotulos=administradorBusquedas.getRotulos();

        // A download needs a sponsored event, a non-empty URL and an existing image list;
        // otherwise nothing is downloaded and the object stays in the scene.
        if(DatosPartida.instancia.eventoPatrocinado && DatosPartida.instancia.urlImagenPatrocinador!=string.Empty  && ConjuntoImagenesCargadas.instancia.listaImagenesCargadas!=null)
        {
            bool encontradoImagenLocal=false;
            for(int i=0;i<ConjuntoImagenesCargadas.instancia.listaImagenesCargadas.Count;i++)
            {
                if(DatosPartida.instancia.codigoEvento==ConjuntoImagenesCargadas.instancia.listaImagenesCargadas[i].codigoEvento)
                {
                    encontradoImagenLocal=true;
                }
            }
            if(!encontradoImagenLocal)
            {
                cargarImagen(DatosPartida.instancia.urlImagenPatrocinador);
                // Without this, a scene change before the response arrives would destroy the
                // object and stop the coroutine.
                DontDestroyOnLoad(gameObject);
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {

    }

    public void cargarImagen(string ruta)
    {
        StartCoroutine(downloadImg(ruta));
    }

    IEnumerator downloadImg (string url)
    {
        // A 1x1 placeholder; LoadImageIntoTexture replaces its contents and size with the
        // downloaded image.
        Texture2D texturaBanner=new Texture2D(1,1);
        WWW www=new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(texturaBanner);

        if(www.error!=null)
        {
            www.Dispose();
            Destroy(gameObject);
        }
        else
        {
            // The event code is read from DatosPartida when the response arrives, so the entry is
            // keyed by whatever event is current at that moment.
            EstructImagenCargada nuevaEstructImagenCargada=new EstructImagenCargada();
            nuevaEstructImagenCargada.codigoEvento=DatosPartida.instancia.codigoEvento;
            nuevaEstructImagenCargada.texturaBanner=texturaBanner;

            ConjuntoImagenesCargadas.instancia.listaImagenesCargadas.Add(nuevaEstructImagenCargada);

            www.Dispose();
            Destroy(gameObject);
        }
    }

}
