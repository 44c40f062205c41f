/*
 * Plays the particle system on the same object, either at Start or when activar is called, with
 * looping taken from the inspector field.
 */
using UnityEngine;

#pragma warning disable 168 // variable declared but not used.
#pragma warning disable 219 // variable assigned but not used.

public class Confetti : MonoBehaviour
{
    //Variables editoriales
    public bool activarDesdeInicio;
    public bool loop;

    // Use this for initialization
    void Start ()
    {
        ParticleSystem particulas=gameObject.GetComponent<ParticleSystem>();
        // Looping is applied only in Start, so changing the field later has no effect through this
        // script.
        particulas.loop=loop;

        if(activarDesdeInicio)
        {
            activar();
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
    }

    public void activar()
    {
        ParticleSystem particulas=gameObject.GetComponent<ParticleSystem>();
        particulas.Play();
    }

    public void desactivar()
    {
    }

}
