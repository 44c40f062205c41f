using UnityEngine;

/// <summary>
/// Ice block. Touching it counts as an obstacle hit unless the competitor is attacking. It is never
/// destroyed.
/// </summary>
public class BloqueHielo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}    

    void OnCollisionEnter(Collision colisionador) {
        // Notificar que se colisionó con el bloque
        if (colisionador.gameObject.tag == "ColisionadorJugador") {
            Competidor competidor = colisionador.gameObject.GetComponent<Competidor>();
            if (competidor != null) {
                if (competidor.getEstadoCompetidor() != EEstadoCompetidor.Atacando) {
                    competidor.colisionarObstaculo();
                }
            }                         
        }
    }
}
