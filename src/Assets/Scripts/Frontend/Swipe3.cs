using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Reads only Input.touches[0] and ignores other simultaneous touches. The label text always
/// updates, but actions go to guiAcciones only while the game is Activo or Tutorial.
/// </summary>
public class Swipe3 : MonoBehaviour
{
    // Variables para Swipe
    public Text txtTemp;
    public Text txtTemp2;
    
    private Vector3 fp;  //First touch position
    private Vector3 lp;   //Last touch position
    private float dragDistance;  //minimum distance for a swipe to be registered
    List<Vector3> touchPositions = new List<Vector3>();
    public GUIAcciones guiAcciones;

    void Start()
    {
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        juego=administradorBusquedas.getJuego().GetComponent<Juego>();

        int alto=UnityEngine.Screen.height;
        int largo=UnityEngine.Screen.width;
        int menor=Mathf.Min(alto,largo);
        // Example: a 1920x1080 screen gives 108 pixels, or 75.6 when the screen type is XL.
        dragDistance = menor * 0.1f; //dragDistance is 10% of the smaller screen side
        if(GUIAdaptadorResolucion.getTipoPantalla(1)==TipoPantalla.XL)
        {
            dragDistance = menor * 0.07f; //dragDistance is 7% of the smaller screen side
        }

        if(txtTemp2 != null)
        {
            txtTemp2.text="Alto: "+UnityEngine.Screen.height.ToString()+" "+
            "Largo: "+UnityEngine.Screen.width.ToString();
        }
    }

    Juego juego;
    AdministradorBusquedas administradorBusquedas;
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            // Only the Began and Ended positions count, so a finger that moves away and returns
            // near its start reads as a tap. Moved, Stationary and Canceled are ignored, and a
            // canceled touch triggers nothing.
            switch (touch.phase)
            {
                 // fp keeps its value until the next Began. An Ended with no Began seen by this
                 // component measures from the previous touch's start, or from the origin on the
                 // first touch.
                 case TouchPhase.Began:
                    fp = touch.position;
                    lp = touch.position;
                    break;
                    
                case TouchPhase.Ended:
                    lp = touch.position;
                    //Check if drag distance is greater than dragDistance
                    if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                    {//It's a drag
                        //check if the drag is vertical or horizontal
                        if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                        {   //If the horizontal movement is greater than the vertical movement...
                            // Reached only when the horizontal distance exceeds the vertical one.
                            // Equal distances go to the vertical branch.
                            if ((lp.x > fp.x))  //If the movement was to the right)
                            {   //Right swipe
                                if(txtTemp != null)
                                {
                                    txtTemp.text = "Right Swipe";
                                }
                                if(juego.getEstado()==EstadoJuego.Activo || juego.getEstado()==EstadoJuego.Tutorial)
                                {
                                    guiAcciones.moverDer();
                                }
                            }
                            else
                            {   //Left swipe
                                if(txtTemp != null)
                                {
                                    txtTemp.text = "Left Swipe";
                                }
                                if(juego.getEstado()==EstadoJuego.Activo || juego.getEstado()==EstadoJuego.Tutorial)
                                {
                                    guiAcciones.moverIzq();
                                }
                            }
                        }
                        else
                        {   //the vertical movement is greater than the horizontal movement
                            if (lp.y > fp.y)  //If the movement was up
                            {   //Up swipe
                                if(txtTemp != null)
                                {
                                    txtTemp.text = "Up Swipe";
                                }
                                if(juego.getEstado()==EstadoJuego.Activo || juego.getEstado()==EstadoJuego.Tutorial)
                                {
                                    guiAcciones.saltar();
                                }
                            }
                            else
                            {   //Down swipe
                                if(txtTemp != null)
                                {
                                    txtTemp.text = "Down Swipe";
                                }
                                if(juego.getEstado()==EstadoJuego.Activo || juego.getEstado()==EstadoJuego.Tutorial)
                                {
                                    guiAcciones.atacar();
                                }
                            }
                        }
                    }else
                    {   //It's a tap as the drag distance is less than dragDistance
                        if(txtTemp != null)
                        {
                            txtTemp.text="No Swipe";
                        }
                    }         
                    break;
            }
        }
    }
}
