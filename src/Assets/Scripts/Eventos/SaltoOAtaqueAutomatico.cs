/*
 * Trigger zone that rolls one Random.value each time an AI competitor enters, and picks jump,
 * attack or nothing from consecutive probability bands.
 */
using UnityEngine;

public class SaltoOAtaqueAutomatico : MonoBehaviour 
{
    public float probabilidadSalto = 0.4f;
    public float probabilidadAtaque = 0.4f;
    
	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}

    private void OnTriggerEnter(Collider colisionador)
    {
        Competidor competidor = colisionador.GetComponent<Competidor>();

        if (competidor != null && !competidor.esHumano())
        {
            float aleatorio = Random.value;

            // With the defaults, a roll of 0.3 jumps, 0.7 attacks (0.4 < 0.7 ≤ 0.8) and 0.9 does
            // nothing.
            if (aleatorio <= probabilidadSalto)
            {
                competidor.saltar();
            }
            else if (aleatorio <= (probabilidadSalto + probabilidadAtaque))
            {
                competidor.atacar();
            }
        }
    }
}
