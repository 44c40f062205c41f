using UnityEngine;

/// <summary>
/// Scene-view marker: draws a wire sphere of radius radio at this route point.
/// </summary>
public class PuntoRuta : MonoBehaviour {

    public Color color = Color.magenta;
    public float radio = 1.0F;

    void OnDrawGizmos() {
        // Set the color of the sphere.        
        Gizmos.color = color;

        //Draw a sphere.     
        Gizmos.DrawWireSphere(transform.position, radio);
    }
}
