/*
 * Passes an explosion manager down a hierarchy of light blocks. After setAdministradorExplosiones,
 * inicializarHijos visits the direct children. Children tagged "Bloque" get the manager on their
 * BloqueLiviano. Children tagged "GrupoBloques" get it on their own GrupoBloquesLivianos and then
 * recurse, so nested groups at any depth receive it. Children with other tags are skipped.
 */
using UnityEngine;

public class GrupoBloquesLivianos : MonoBehaviour {
    // Atributos de acceso rápido
    private AdministradorExplosiones administradorExplosiones;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    // Setters
    public void setAdministradorExplosiones(AdministradorExplosiones unAdministradorExplosiones) {
        administradorExplosiones = unAdministradorExplosiones;
    }

    public void inicializarHijos() {
        for (int i = 0; i < transform.childCount; i++) {
            if (transform.GetChild(i).gameObject.tag == "Bloque") {
                inicializarBloque(transform.GetChild(i).gameObject);
            } else if (transform.GetChild(i).gameObject.tag == "GrupoBloques") {
                inicializarGrupoBloques(transform.GetChild(i).gameObject);
            }
        }
    }

    public void inicializarBloque(GameObject unBloque) {
        BloqueLiviano configuracionBloque = unBloque.transform.GetComponent<BloqueLiviano>();
        // A tagged child without a BloqueLiviano is ignored.
        if (configuracionBloque) {
            configuracionBloque.setAdministradorExplosiones(administradorExplosiones);
        }
    }    

    public void inicializarGrupoBloques(GameObject unGrupoBloques) {
        GrupoBloquesLivianos configuracionGrupoBloques = unGrupoBloques.GetComponent<GrupoBloquesLivianos>();
        if (configuracionGrupoBloques) {
            configuracionGrupoBloques.setAdministradorExplosiones(administradorExplosiones);
            // The setter call must come before this recursion, or the nested group would pass on
            // its own unset field.
            configuracionGrupoBloques.inicializarHijos();
        }
    }
}
