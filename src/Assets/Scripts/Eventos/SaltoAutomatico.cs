/*
 * Trigger zone that makes AI competitors jump at random. Each check rolls Random.value and jumps
 * when the roll is at or below probabilidadSalto. The check runs once on entry and again on every
 * physics step while the competitor stays inside, since Unity calls OnTriggerStay once per physics
 * step per touching collider.
 */
using UnityEngine;

public class SaltoAutomatico : MonoBehaviour 
{
    /// <summary>
    /// Chance per check, from 0 to 1; at 1 every roll passes because Random.value never exceeds 1.
    /// </summary>
    public float probabilidadSalto = 0.5f;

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

            if (aleatorio <= probabilidadSalto)
            {
                competidor.saltar();
            }
        }
    }

    private void OnTriggerStay(Collider colisionador)
    {
        Competidor competidor = colisionador.GetComponent<Competidor>();

        if (competidor != null && !competidor.esHumano())
        {
            float aleatorio = Random.value;

            if (aleatorio <= probabilidadSalto)
            {
                competidor.saltar();
            }
        }
    }
}
