using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Detects one swipe per finger lift, using the Moved positions of a single tracked finger. It
/// sends actions regardless of game state.
/// </summary>
public class Swipe2 : MonoBehaviour
{
    // Variables para Swipe
    public Text txtTemp;
    
    private Vector3 fp;  //First touch position
    private Vector3 lp;   //Last touch position
    private float dragDistance;  //minimum distance for a swipe to be registered
    List<Vector3> touchPositions = new List<Vector3>();
    private int dedo;  //fingerId of the touch in touchPositions
    public GUIAcciones guiAcciones;

    void Start()
    {
        // Screen.height is an int, so this is integer math. A height of 1080 gives 216 pixels, and
        // 1081 also gives 216.
        dragDistance = Screen.height * 20 / 100; //dragDistance is 20% height of the screen
    }

    void Update()
    {
        foreach (Touch touch in Input.touches) 
        {
            // The first moving finger is claimed while the list is empty, and other fingers are
            // ignored until it lifts. Began is not recorded, so fp is the first Moved position. A
            // tap with no Moved phase does nothing at all.
            if (touch.phase == TouchPhase.Moved && (touchPositions.Count == 0 || touch.fingerId == dedo))  
                {
                    dedo = touch.fingerId;
                    touchPositions.Add(touch.position);
                }
            if (touch.phase == TouchPhase.Ended && touchPositions.Count > 0 && touch.fingerId == dedo)  
            {
               
                fp = touchPositions[0];
                lp = touchPositions[touchPositions.Count-1];
                touchPositions.Clear();

                //Check if drag distance is greater than 20% of the screen height
                if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                 {//It's a drag
                  //check if the drag is vertical or horizontal
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                    {   //If the horizontal movement is greater than the vertical movement...
                        if ((lp.x > fp.x))  //If the movement was to the right)
                        {   //Right swipe
                            Debug.Log("Right Swipe");
                            if(txtTemp != null)
                            {
                                txtTemp.text = "Right Swipe";
                            }
                            guiAcciones.moverDer();
                        }
                        else
                        {   //Left swipe
                            Debug.Log("Left Swipe");
                            if(txtTemp != null)
                            {
                                txtTemp.text = "Left Swipe";
                            }
                            guiAcciones.moverIzq();
                        }
                    }
                    else
                    {   //the vertical movement is greater than the horizontal movement
                        // Down swipes only update the text; no action is sent.
                        if (lp.y > fp.y)  //If the movement was up
                        {   //Up swipe
                            Debug.Log("Up Swipe");
                            if(txtTemp != null)
                            {
                                txtTemp.text = "Up Swipe";
                            }
                            guiAcciones.saltar();
                        }
                        else
                        {   //Down swipe
                            Debug.Log("Down Swipe");
                            if(txtTemp != null)
                            {
                                txtTemp.text = "Down Swipe";
                            }
                        }
                    }
                  }else
                  {   //It's a tap as the drag distance is less than 20% of the screen height
                    if(txtTemp != null)
                    {
                        txtTemp.text="No Swipe";
                    }
                  }         
            }
        }
    }
}
