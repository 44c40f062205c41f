/*
 * Looks up the player's country code from an IP location service when the persistent singleton
 * starts, and exposes it in codigoPais for other screens. The first instance survives scene loads
 * and later copies destroy themselves, so only one request is made per run. Until the response
 * arrives, or if the request fails, codigoPais stays empty.
 */
using MiniJSON;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UbicacionOnline : MonoBehaviour
{
    public static UbicacionOnline instancia=null;

    public string codigoPais=string.Empty;

    void Awake()
    {
        if(instancia==null)
        {
            instancia=this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    void Start ()
    {
        obtenerUbicacionIP();
    }
    
    void Update ()
    {
    }

    public void obtenerUbicacionIP()
    {
        string urlReceptor=SitiosWeb.apiObtenerUbicacionIP;

        // Passing a form, even an empty one, makes WWW send a POST request instead of a GET.
        WWWForm frm=new WWWForm();

        WWW www=new WWW(urlReceptor, frm);
        StartCoroutine(recibirRespuestaDeServidorObtenerUbicacionIP(www));
    }

    IEnumerator recibirRespuestaDeServidorObtenerUbicacionIP(WWW www)
    {
        yield return www;
                                    
        if(www.error==null)
        {
            if(www.text!=null && www.text!=string.Empty)
            {
                string datos=www.text;
                Dictionary<string,object> resultado=deserializarRespuestaDeServidorObtenerUbicacionIP(datos);

                // The response must be a JSON object with a country_code field; its value is
                // stored as text.
                codigoPais=resultado["country_code"].ToString();

                print(codigoPais);
            }
        }
        else
        {
            Debug.Log("WWW Error: "+ www.error);
        }
    }

    Dictionary<string,object> deserializarRespuestaDeServidorObtenerUbicacionIP(string datos)
    {
        Dictionary<string,object>dict=new Dictionary<string,object>();
        // The as-cast gives null when the top-level JSON value is not an object.
        dict=Json.Deserialize(datos) as Dictionary<string,object>;

        return dict;
    }
}
