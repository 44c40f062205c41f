/*
 * Trigger zone that pushes AI competitors off unsafe lanes. Start turns the seven lane flags into
 * a list of safe lane indices from -3 to 3. When a competitor enters outside that list, it is
 * moved to a random safe lane with chance probabilidadMovimiento. ExecuteInEditMode makes Update
 * run in the editor as well, where it paints each lane's PuntoRuta white if safe and grey if not.
 * The list is built only in Start, so flag changes after Start affect the colors but not the
 * movement.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MoverACarrilesSeguros : MonoBehaviour 
{
    public EstructCarriles carrilesSeguros;
    public EstructCarrilesObj carriles;

    /// <summary>
    /// Safe lane indices, negative for lanes on the left; built once in Start.
    /// </summary>
    private List<int> listaCarrilesSeguros;

    private Color colorCarrilSeguro;
    private Color colorCarrilNoSeguro;

    /// <summary>
    /// The default of 1 moves every competitor on an unsafe lane, because Random.value never
    /// exceeds 1.
    /// </summary>
    public float probabilidadMovimiento = 1.0f;


	// Use this for initialization
	void Start () 
    {
        listaCarrilesSeguros = new List<int>();

        if (carrilesSeguros.carrilIzq_3)
        {
            listaCarrilesSeguros.Add(-3);
        }
        if (carrilesSeguros.carrilIzq_2)
        {
            listaCarrilesSeguros.Add(-2);
        }
        if (carrilesSeguros.carrilIzq_1)
        {
            listaCarrilesSeguros.Add(-1);
        }
        if (carrilesSeguros.carril_0)
        {
            listaCarrilesSeguros.Add(0);
        }
        if (carrilesSeguros.carrilDer_1)
        {
            listaCarrilesSeguros.Add(1);
        }
        if (carrilesSeguros.carrilDer_2)
        {
            listaCarrilesSeguros.Add(2);
        }
        if (carrilesSeguros.carrilDer_3)
        {
            listaCarrilesSeguros.Add(3);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        colorCarrilSeguro = Color.white;
        // Grey at half intensity marks unsafe lanes; both colors and all seven lane tints are
        // reassigned every frame.
        colorCarrilNoSeguro = new Color(0.5f, 0.5f, 0.5f);

        if (carrilesSeguros.carrilIzq_3)
            carriles.carrilIzq_3.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carrilIzq_3.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;

        if (carrilesSeguros.carrilIzq_2)
            carriles.carrilIzq_2.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carrilIzq_2.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;

        if (carrilesSeguros.carrilIzq_1)
            carriles.carrilIzq_1.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carrilIzq_1.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;

        if (carrilesSeguros.carril_0)
            carriles.carril_0.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carril_0.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;

        if (carrilesSeguros.carrilDer_1)
            carriles.carrilDer_1.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carrilDer_1.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;

        if (carrilesSeguros.carrilDer_2)
            carriles.carrilDer_2.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carrilDer_2.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;

        if (carrilesSeguros.carrilDer_3)
            carriles.carrilDer_3.GetComponent<PuntoRuta>().color = colorCarrilSeguro;
        else
            carriles.carrilDer_3.GetComponent<PuntoRuta>().color = colorCarrilNoSeguro;
    }

    private void OnTriggerEnter(Collider colisionador)
    {
        Competidor competidor = colisionador.GetComponent<Competidor>();

        if (competidor != null && !competidor.esHumano())
        {
            float aleatorio = Random.value;

            if (aleatorio <= probabilidadMovimiento)
            {
                // Competitors already on a safe lane are left alone. For example, with safe lanes
                // {-1, 1} and current lane 0, the competitor goes to -1 or 1 with equal odds,
                // because the integer overload of Random.Range excludes its maximum.
                int indiceActual = competidor.getMovimientoIzqDer().getIndiceCarrilActual();

                if (!listaCarrilesSeguros.Contains(indiceActual))
                {
                    int indiceAleatorio = Random.Range(0, listaCarrilesSeguros.Count);

                    competidor.getMovimientoIzqDer().moverACarril(listaCarrilesSeguros[indiceAleatorio]);
                }                    
            }
        }
    }
}
