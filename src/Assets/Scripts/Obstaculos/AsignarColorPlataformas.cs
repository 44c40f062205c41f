using System.Collections.Generic;
using UnityEngine;

public class AsignarColorPlataformas : MonoBehaviour {
    // Atributos Públicos
    public List<GameObject> listaObjetos;

    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;
    private PrefabsMaterialesPlataformas prefabsMaterialesPlataformas;

	// Use this for initialization
	void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        prefabsMaterialesPlataformas = administradorBusquedas.getPrefabsMaterialesPlataformas().GetComponent<PrefabsMaterialesPlataformas>();

        // One material is drawn per platform and given to every renderer, so the whole platform
        // shares one colour.
        int indiceMaterial = Random.Range(0, prefabsMaterialesPlataformas.listaPrefabsMateriales.Count);

        // Buscar todas los recursos visuales del prefab
        for (int i = 0; i < listaObjetos.Count; i++) {
            // Asignar color
            listaObjetos[i].GetComponent<MeshRenderer>().material = prefabsMaterialesPlataformas.listaPrefabsMateriales[indiceMaterial];

            MeshRenderer[] meshRenderers = listaObjetos[i].GetComponentsInChildren<MeshRenderer>();
            for (int j = 0; j < meshRenderers.Length; j++) {
                meshRenderers[j].material = prefabsMaterialesPlataformas.listaPrefabsMateriales[indiceMaterial];
            }
        }

        // Buscar componentes adicionales no agregados en la anterior lista
        MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < renderers.Length; i++) {
            renderers[i].material = prefabsMaterialesPlataformas.listaPrefabsMateriales[indiceMaterial];
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
