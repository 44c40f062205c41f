using UnityEngine;

public class DetenerJugadores : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any competitor entering the trigger is stopped, human or not.
    /// </summary>
    void OnTriggerEnter(Collider colisionador) {
        Competidor competidor = colisionador.GetComponent<Competidor>();
        if (competidor != null) {
            print("Detener jugador");
            competidor.detener();
        }
    }
}
