/*
 * Preloads sponsor banners for every sponsored event in the public and private event lists, once
 * AdministradorDatosOnline reports each list as loaded. Update polls two separate flags so each
 * list is scanned once. reiniciarCargarEventosPrivados clears the private flag so that list is
 * scanned again on a later frame. Each event whose code is not yet cached gets its own download
 * coroutine. A finished download either adds a new entry or replaces the texture of an entry added
 * in the meantime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CargarImagenesPatrocinadores : MonoBehaviour
{
    //Objetos
    AdministradorBusquedas administradorBusquedas;
    AdministradorDatosOnline administradorDatosOnline;

    //Variables
    bool cargaImagenesEventosPublicosIniciada;
    bool cargaImagenesEventosPrivadosIniciada;

    void Start ()
    {
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorDatosOnline=administradorBusquedas.getAdministradorDatosOnline().GetComponent<AdministradorDatosOnline>();
    }

    // Update is called once per frame
    void Update ()
    {
        // Both checks also need a sponsored current game and an existing image list; until then
        // the flag stays false and the check repeats every frame.
        if(!cargaImagenesEventosPublicosIniciada && administradorDatosOnline.datosEventosPublicosCargados && DatosPartida.instancia.eventoPatrocinado && ConjuntoImagenesCargadas.instancia.listaImagenesCargadas!=null)
        {
            cargaImagenesEventosPublicosIniciada=true;
            cargarImagenesPatrocinadores(administradorDatosOnline.getEstructEventosPublicos());
        }

        if(!cargaImagenesEventosPrivadosIniciada && administradorDatosOnline.datosEventosPrivadosCargados && DatosPartida.instancia.eventoPatrocinado && ConjuntoImagenesCargadas.instancia.listaImagenesCargadas!=null)
        {
            cargaImagenesEventosPrivadosIniciada=true;
            cargarImagenesPatrocinadores(administradorDatosOnline.getEstructEventosPrivados());
        }
    }

    void incializar()
    {

    }

    /// <summary>
    /// Clearing the flag makes the next Update frame, with the private data flagged as loaded,
    /// rescan the private list.
    /// </summary>
    public void reiniciarCargarEventosPrivados()
    {
        cargaImagenesEventosPrivadosIniciada=false;
    }

    void cargarImagenesPatrocinadores(EstructEventos estructEventos)
    {
        // Null or empty lists are skipped without any action.
        if(estructEventos!=null && estructEventos.listaEventosPatrocinados!=null && estructEventos.listaEventosPatrocinados.Count>0)
        {
            for(int i=0;i<estructEventos.listaEventosPatrocinados.Count;i++)
            {
                EstructEvento eEvento=estructEventos.listaEventosPatrocinados[i];
                // -1 means no banner is cached for this code; events that already have one are not
                // downloaded again.
                int indiceCargado=ConjuntoImagenesCargadas.instancia.obtenerIndiceCodigo(eEvento.codigo);
                
                if(indiceCargado==-1)
                {
                    cargarImagen(eEvento.urlImagenPatrocinadorBanner, eEvento.codigo);
                }
                else
                {}
                
            }
        }
    }

    public void cargarImagen(string ruta, string codigo)
    {
        // Null, empty or whitespace-only URLs start no download.
        if(ruta!=null && ruta.Trim()!=string.Empty)
        {
            StartCoroutine(downloadImg(ruta, codigo));
        }
    }

    IEnumerator downloadImg (string url, string codigo)
    {
        Texture2D texturaBanner=new Texture2D(1,1);
        WWW www=new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(texturaBanner);

        // A failed download is dropped: nothing is cached, so the event is tried again on a later
        // scan.
        if(www.error!=null)
        {}
        else
        {
            // The lookup is repeated because another coroutine for the same code may have finished
            // while this one waited; in that case its texture is replaced rather than adding a
            // second entry.
            int indiceCargado=ConjuntoImagenesCargadas.instancia.obtenerIndiceCodigo(codigo);

            if(indiceCargado==-1)
            {
                EstructImagenCargada nuevaEstructImagenCargada=new EstructImagenCargada();
                nuevaEstructImagenCargada.codigoEvento=codigo;
                nuevaEstructImagenCargada.texturaBanner=texturaBanner;

                ConjuntoImagenesCargadas.instancia.listaImagenesCargadas.Add(nuevaEstructImagenCargada);
            }
            else
            {
                ConjuntoImagenesCargadas.instancia.listaImagenesCargadas[indiceCargado].texturaBanner=texturaBanner;
            }
        }
        // Runs after both the error and success paths.
        www.Dispose();
    }
}
