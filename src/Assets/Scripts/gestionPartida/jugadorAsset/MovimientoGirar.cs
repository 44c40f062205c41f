/*
 * Spins the object around its Y axis in a random direction using iTween. While girando is set, a
 * new spin cannot start until the current one ends.
 */
using UnityEngine;

public class MovimientoGirar : MonoBehaviour
{
    private bool girando;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void girar()
    {
        if (!girando)
        {
            girando = true;
            //Generar aleatorio
            float random = Random.value;
            if (random < 0.5f)
            {
                // iTween RotateBy amounts are full turns, so this is one turn in one second;
                // girarProlongado does three turns over five seconds.
                iTween.RotateBy(gameObject, iTween.Hash("y", -1, "time", 1, "loopType", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "terminarGirar"));
            }
            else
            {
                iTween.RotateBy(gameObject, iTween.Hash("y", 1, "time", 1, "loopType", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "terminarGirar"));
            }
        }
    }

    public void girarProlongado()
    {
        if (!girando)
        {
            girando = true;
            //Generar aleatorio
            float random = Random.value;
            if (random < 0.5f)
            {
                iTween.RotateBy(gameObject, iTween.Hash("y", -3, "time", 5, "loopType", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "terminarGirar"));
            }
            else
            {
                iTween.RotateBy(gameObject, iTween.Hash("y", 3, "time", 5, "loopType", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "terminarGirar"));
            }
        }
    }

    /// <summary>
    /// Invoked by iTween through the oncomplete message, which is why it can be private; it lets
    /// the next spin start.
    /// </summary>
    private void terminarGirar()
    {
        girando = false;
    }
}
