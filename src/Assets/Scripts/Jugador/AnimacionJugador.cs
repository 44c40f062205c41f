/*
 * Forwards player events to the Animator on the same object by firing named triggers. The Animator
 * is only fetched in Start, and every play method does nothing while that reference is null.
 */
using UnityEngine;

public class AnimacionJugador : MonoBehaviour
{
    Animator animador;

    // Start is called before the first frame update
    void Start()
    {
        // Obtenga el componente Animador sobre el objeto.
        animador = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void playSaltar()
    {
        if (animador != null)
        {
            // Random.value lies between 0 and 1, so each jump trigger is chosen about half the
            // time; for example 0.3 fires "saltar-01" and 0.5 fires "saltar-02".
            float saltarSeleccionado = Random.value;
            if (saltarSeleccionado < 0.5f)
                animador.SetTrigger("saltar-01");
            else
                animador.SetTrigger("saltar-02");
        }
    }

    public void playResbalar()
    {
        if (animador != null)
        {
            animador.SetTrigger("resbalar");
        }
    }

    public void playCelebrar()
    {
        if (animador != null)
        {
            animador.SetTrigger("celebrar");
        }
    }

    public void playAtacar()
    {
        if (animador != null)
        {
            animador.SetTrigger("atacar");
        }
    }

    public void playCaerGameOver()
    {
        if (animador != null)
        {
            animador.SetTrigger("caerGameOver");
        }
    }
}
