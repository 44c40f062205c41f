/*
 * Trigger zone that steers AI competitors between lanes: in the white-vs-black duel objective it
 * sends them to a random lane, otherwise back to their initial lane, and human competitors are
 * ignored.
 */
using UnityEngine;

public class MoverACarrilInicial : MonoBehaviour 
{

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
            if (DatosPartida.instancia.tipoObjetivo == ETipoObjetivo.dueloBlancoNegro)
            {
                competidor.getMovimientoIzqDer().moverACarrilAleatorio();
            }
            else
            {
                competidor.getMovimientoIzqDer().moverACarrilInicial();
            }
        }
    }
}
