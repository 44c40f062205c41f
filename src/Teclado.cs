/*
 * Each frame, reads the keyboard and passes key presses to guiAcciones: arrow keys move, jump or
 * attack, and digits 1 to 4 send that number as an answer.
 */
using UnityEngine;

public class Teclado : MonoBehaviour {
    /// <summary>
    /// Must be set before the first key press, since every handled key calls into it.
    /// </summary>
    public GUIAcciones guiAcciones;
    // Use this for initialization
    void Start () {	
	}
    // Update is called once per frame
    void Update () {
        leerEntradas();
    }
    void leerEntradas()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding a key does not repeat
        // the action.
        if (Input.GetKeyDown("left"))
        {
            guiAcciones.moverIzq();
        }
        if (Input.GetKeyDown("right"))
        {
            guiAcciones.moverDer();
        }
        // Separate if checks let several keys pressed in one frame each fire their action.
        if (Input.GetKeyDown("space") || Input.GetKeyDown("up"))
        {
            guiAcciones.saltar();
        }
        if (Input.GetKeyDown("down"))
        {
            guiAcciones.atacar();
        }
        if (Input.GetKeyDown("1"))
        {
            guiAcciones.recibirRespuesta(1);
        }
        if (Input.GetKeyDown("2"))
        {
            guiAcciones.recibirRespuesta(2);
        }
        if (Input.GetKeyDown("3"))
        {
            guiAcciones.recibirRespuesta(3);
        }
        if (Input.GetKeyDown("4"))
        {
            guiAcciones.recibirRespuesta(4);
        }
    }
}
