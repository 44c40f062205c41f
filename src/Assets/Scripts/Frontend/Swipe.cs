using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Only declares swipe thresholds and UI references. Start is empty and no input is read here.
/// </summary>
public class Swipe : MonoBehaviour
{
    // Variables para Swipe
    public GUIAcciones guiAcciones;
    float comfortZone = 500;
    float minSwipeDist = 20;
    float maxSwipeTime = 1.5f;  
    private float startTime;
    private Vector2 startPos;
    bool couldBeSwipe;
    public Text txtTemp;
    public Text txtComfort;
    public Text txtCouldBeSwipe;
    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
