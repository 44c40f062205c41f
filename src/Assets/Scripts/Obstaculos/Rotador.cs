/*
 * Spins the object continuously with iTween around the axis named in eje. The girando flag guards
 * girar and detener, so repeated calls don't stack rotations or stop twice. Start begins rotating
 * when iniciarGirando is set.
 */
using UnityEngine;

public class Rotador : MonoBehaviour {
    // Atributos públicos
    public string eje = "y";
    public float rotacionPorSegundo = 1f;
    public iTween.EaseType easeType = iTween.EaseType.linear;
    public bool iniciarGirando = true;

    // Atributos privados
    private bool girando = false;

	// Use this for initialization
	void Start () {
        if (iniciarGirando) {
            girar();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void girar() {
        if (!girando) {
            // RotateBy amounts are in full turns, so 1 with a time of 1 gives one revolution per
            // second, looped.
            iTween.RotateBy(gameObject, iTween.Hash(eje, rotacionPorSegundo, "time", 1f, "loopType", iTween.LoopType.loop, "easetype", easeType));
            girando = true;
        }        
    }

    public void detener() {
        if (girando) {
            // Stops every iTween on this object, not only the rotation.
            iTween.Stop(gameObject);
            girando = false;
        }
    }
}
