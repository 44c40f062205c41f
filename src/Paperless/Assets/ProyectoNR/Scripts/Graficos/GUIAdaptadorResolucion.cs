/*
 * Classifies the screen into size tiers S, M, L or XL by pixel width, either for the whole screen
 * or for an equal share per player.
 */
using UnityEngine;

public static class GUIAdaptadorResolucion {

    private const int resolucionS = 900; 
    private const int resolucionM = 1200; 
    private const int resolucionL = 1900; 
    private const int resolucionXL = 2048; 
    private const int resolucionBase = 800;

    public static TipoPantalla getTipoPantalla()
    {
        TipoPantalla tipoPantalla;

        // Upper bounds are inclusive: width 900 is S, 901 and 1200 are M, 1901 and up is XL.
        if (Screen.width <= resolucionS)
        {
            tipoPantalla = TipoPantalla.S;
        }
        else if (Screen.width <= resolucionM)
        {
            tipoPantalla = TipoPantalla.M;
        }
        else if (Screen.width <= resolucionL)
        {
            tipoPantalla = TipoPantalla.L;
        }
        else
        {
            tipoPantalla = TipoPantalla.XL;
        }

        return tipoPantalla;
    }


    public static TipoPantalla getTipoPantalla(int cantidadJugadores)
    {
        TipoPantalla tipoPantalla;

        // Integer division by player count, e.g. 1920 px with 2 players gives 960, so M; zero
        // players throws DivideByZeroException.
        int anchoEfectivoPantalla = Screen.width / cantidadJugadores;

        if (anchoEfectivoPantalla <= resolucionS)
        {
            tipoPantalla = TipoPantalla.S;
        }
        else if (anchoEfectivoPantalla <= resolucionM)
        {
            tipoPantalla = TipoPantalla.M;
        }
        else if (anchoEfectivoPantalla <= resolucionL)
        {
            tipoPantalla = TipoPantalla.L;
        }
        else
        {
            tipoPantalla = TipoPantalla.XL;
        }

        return tipoPantalla;
    }

}
