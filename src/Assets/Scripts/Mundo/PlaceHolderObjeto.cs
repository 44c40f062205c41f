using UnityEngine;

public class PlaceHolderObjeto : MonoBehaviour {
    // Atributos Públicos
    public ETipoObjeto tipoObjeto;

    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;
    private PrefabsObjetos prefabsObjetos;

	// Use this for initialization
	void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        prefabsObjetos = administradorBusquedas.getPrefabsObjetos().GetComponent<PrefabsObjetos>();

        // Instanciar en la posición el prefab de piso correspondiente
        instanciarObjeto();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void instanciarObjeto() {
        // The tipoObjeto enum value is the list index, so listaPrefabs must follow the order of
        // ETipoObjeto.
        GameObject go = Instantiate(prefabsObjetos.listaPrefabs[(int)tipoObjeto], transform.position, transform.rotation);
        go.transform.parent = this.gameObject.transform;
    }
}
