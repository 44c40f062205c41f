/*
 * Spawns one randomly chosen pattern prefab at this object's position, then places one randomly
 * chosen object at every child of that pattern, shifted by that entry's offset. Everything is
 * parented under this container. Start calls crearObjeto only when AdministradorBusquedas returns
 * a CreadorRuta object, and crearObjeto first asks that CreadorRuta to build the route.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContenedorObjetos : MonoBehaviour {
    // Atributos públicos
    public List<GameObject> listaPrefabPatron;
    public List<EstructPatronObjeto> listaObjetos;

    // Atributos privados
    private GameObject patron;
    private AdministradorBusquedas administradorBusquedas;
    private CreadorRuta creadorRuta;

	// Use this for initialization
	void Start () {        
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        GameObject objetoCreadorRuta = administradorBusquedas.getCreadorRuta();
        // Without a CreadorRuta nothing is spawned, because crearObjeto needs it.
        if (objetoCreadorRuta != null) {
            creadorRuta = objetoCreadorRuta.GetComponent<CreadorRuta>();
            crearObjeto();
        }
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}    

    public void crearObjeto() {        
        creadorRuta.crearRuta();

        // The integer Random.Range excludes the upper bound, so with 3 patterns the index is 0, 1
        // or 2; the list must not be empty.
        int valorRandom = Random.Range(0, listaPrefabPatron.Count);

        // A null slot in the list simply spawns nothing on this draw.
        if (listaPrefabPatron[valorRandom] != null) {
            patron = Instantiate(listaPrefabPatron[valorRandom], transform.position, transform.rotation);
            patron.transform.parent = gameObject.transform;

            for (int i = 0; i < patron.transform.childCount; i++) {
                int indice = Random.Range(0, listaObjetos.Count);
                // Each pattern child is a spawn point: a child at (2,0,5) with offset (0,1,0) gets
                // its object at (2,1,5), using the child's rotation.
                Vector3 posicion = new Vector3(patron.transform.GetChild(i).position.x + listaObjetos[indice].desplazamiento.x,
                                               patron.transform.GetChild(i).position.y + listaObjetos[indice].desplazamiento.y, 
                                               patron.transform.GetChild(i).position.z + listaObjetos[indice].desplazamiento.z);                
                // Parented to the container rather than the pattern, so the objects sit beside the
                // pattern under it.
                GameObject go = Instantiate(listaObjetos[indice].prefabObjeto, posicion, patron.transform.GetChild(i).rotation);
                go.transform.parent = gameObject.transform;
            }
        }
       
    }

}
