/*
 * Fills this slot with one random track segment from PrefabsSegmentos, replacing the previous
 * children on each recargarSegmento call. The slot number is parsed from the object name after the
 * first '-'. Slots 2 and 3 draw only from the first limiteSegmentosFacil prefabs on their first
 * fill, and from the whole list after that.
 */
using UnityEngine;

public class ContenedorSegmentos : MonoBehaviour {
    // Atributos de acceso rápido
    private AdministradorBusquedas administradorBusquedas;
    private PrefabsSegmentos prefabsSegmentos;

    // Atributos Privados
    private int contadorInstancia = 0;
    private int numeroSegmento;

    // Use this for initialization
    void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        prefabsSegmentos = administradorBusquedas.getPrefabsSegmentos().GetComponent<PrefabsSegmentos>();

        string[] parteNombre = gameObject.name.Split(new char[] { '-' });
        // The name must look like "Contenedor-3"; a non-numeric second part makes Convert throw.
        numeroSegmento = System.Convert.ToInt32(parteNombre[1]);

        recargarSegmento();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void recargarSegmento() {
        // Eliminar último segmento
        foreach (Transform child in transform) {
            // Destroy is deferred to the end of the frame, and the new segment is added after this
            // loop, so it is not removed with the old one.
            GameObject.Destroy(child.gameObject);
        }

        // Crear segmento
        int cantidadSegmentos = prefabsSegmentos.listaPrefabsSegmentos.Count;
        if (numeroSegmento >= 2 && numeroSegmento <= 3) {
            if (contadorInstancia < 1) {
                // For example, slot 2 with a limit of 2 picks index 0 or 1 on its first fill, and
                // any index on later reloads.
                cantidadSegmentos = prefabsSegmentos.limiteSegmentosFacil;
            }
            
        }
        int valorRandom = Random.Range(0, cantidadSegmentos);
        instanciarObjeto(valorRandom);

        // Counts fills so the easy limit applies only to the first one.
        contadorInstancia++;
    }

    private void instanciarObjeto(int indice) {
        GameObject go = Instantiate(prefabsSegmentos.listaPrefabsSegmentos[indice], transform.position, transform.rotation);
        go.transform.parent = this.gameObject.transform;
    }
}
