/*
 * Puts chosen materials into given material slots of a character's mesh renderers. Each entry of
 * listaComponentesColor names a GameObject, a slot index and a material, and asignarColor writes
 * all of them. The asignarNuevoColor overloads first replace the entry materials, either from a
 * given list or from a style in EstilosJugadores, then reapply them.
 */
using System.Collections.Generic;
using UnityEngine;

public class JugadorColor : MonoBehaviour
{
    public List<EstructColorJugador> listaComponentesColor;
    private EstilosJugadores estilosJugadores;
    private AdministradorBusquedas administradorBusquedas;
    private bool inicializado;
    
    void Start()
    {
        inicializar();
    }

    /// <summary>
    /// Guarded by inicializado, so it runs once whether Start or asignarNuevoColor comes first, and
    /// it applies the configured materials once.
    /// </summary>
    private void inicializar()
    {
        if (!inicializado)
        {
            administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            estilosJugadores = administradorBusquedas.getEstilosJugadores().GetComponent<EstilosJugadores>();
            asignarColor();
            inicializado = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void asignarColor()
    {
        for(int i = 0; i<listaComponentesColor.Count; i++)
        {
            Material[] materiales = new Material[0];
            // SkinnedMeshRenderer is tried first; a component with neither renderer is skipped.
            if(listaComponentesColor[i].componente.GetComponent<SkinnedMeshRenderer>()!=null)
            {
                // The materials array is a copy, so the changed slot only takes effect when the
                // array is assigned back.
                materiales = listaComponentesColor[i].componente.GetComponent<SkinnedMeshRenderer>().materials;
                if (materiales.Length > 0)
                {
                    materiales[listaComponentesColor[i].indiceMaterial] = listaComponentesColor[i].material;
                    listaComponentesColor[i].componente.GetComponent<SkinnedMeshRenderer>().materials = materiales;
                }
            }
            else if (listaComponentesColor[i].componente.GetComponent<MeshRenderer>() != null)
            {
                materiales = listaComponentesColor[i].componente.GetComponent<MeshRenderer>().materials;
                if (materiales.Length > 0)
                {
                    materiales[listaComponentesColor[i].indiceMaterial] = listaComponentesColor[i].material;
                    listaComponentesColor[i].componente.GetComponent<MeshRenderer>().materials = materiales;
                }
            }
        }
    }

    public void asignarNuevoColor(List<Material> listaMateriales)
    {
        // Material i goes to entry i, so the list must not be longer than listaComponentesColor;
        // entries beyond it keep their material.
        for (int i = 0; i < listaMateriales.Count; i++)
        {
            listaComponentesColor[i].material = listaMateriales[i];
        }

        asignarColor();
    }

    public void asignarNuevoColor(int indiceMaterial)
    {
        // Called here because this can run before Start, while estilosJugadores is still unset.
        inicializar();
        List<Material> listaMateriales = estilosJugadores.listaEstilosJugador[indiceMaterial].listaMateriales;
        for (int i = 0; i < listaMateriales.Count; i++)
        {
            listaComponentesColor[i].material = listaMateriales[i];
        }

        asignarColor();
    }
}
