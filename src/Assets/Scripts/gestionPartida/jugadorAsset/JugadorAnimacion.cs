/*
 * Plays a list of animations one after another, each for its configured number of seconds. Start
 * plays the first entry, and Update counts its time down and then switches to the next. An entry
 * whose time is zero or less is played and ends the sequence, so that animation keeps running.
 */
using System.Collections.Generic;
using UnityEngine;

public class JugadorAnimacion : MonoBehaviour
{
    public List<EstructAnimacionTiempo> listaAnimacionTiempo;
    private int indiceAnimacion;
    private float segundosCronometro;
    private bool animacionActiva;

    // Start is called before the first frame update
    void Start()
    {
        animacionActiva = false;
        if (listaAnimacionTiempo.Count > 0)
        {
            segundosCronometro = listaAnimacionTiempo[indiceAnimacion].tiempo;
            gameObject.GetComponent<Animation>().PlayQueued(listaAnimacionTiempo[indiceAnimacion].animacion.ToString());
            if(segundosCronometro>0)
            {
                animacionActiva = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(animacionActiva)
        {
            //Decrementar cronometro
            if(segundosCronometro>0)
            {
                segundosCronometro -= Time.deltaTime;
            }
            //Si el cronometro llega a 0 comienza otra animación
            else
            {
                // The switch happens on the frame after the countdown reaches zero or below, so
                // each entry lasts its time plus at most one frame.
                indiceAnimacion++;
                if(indiceAnimacion < listaAnimacionTiempo.Count)
                {
                    segundosCronometro = listaAnimacionTiempo[indiceAnimacion].tiempo;
                    if (segundosCronometro <= 0)
                    {
                        animacionActiva = false;
                    }
                    // Stop clears the running clip, so PlayQueued starts the new one at once
                    // instead of waiting for the current one to finish.
                    gameObject.GetComponent<Animation>().Stop();
                    gameObject.GetComponent<Animation>().PlayQueued(listaAnimacionTiempo[indiceAnimacion].animacion.ToString());
                    
                }
                else
                {
                    animacionActiva = false;
                }
            }
        }
    }
}
