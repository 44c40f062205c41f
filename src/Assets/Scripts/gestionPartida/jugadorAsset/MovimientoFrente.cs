/*
 * Every frame casts a ray one unit forward from half a unit above the object, on the layers in
 * mascara, and tells movimientoRuta to collide with a rigid obstacle on a hit or to release that
 * collision otherwise.
 */
using UnityEngine;

public class MovimientoFrente : MonoBehaviour
{
    public MovimientoRuta movimientoRuta;
    //Raycast
    private RaycastHit hit;
    public LayerMask mascara = -1;
    private float longitudRayo = 1f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 direccionRayo = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
        Debug.DrawRay(direccionRayo, transform.forward * longitudRayo, Color.yellow);
        bool impacto = Physics.Raycast(direccionRayo, transform.forward, out hit, longitudRayo, mascara);

        if (impacto)
        {
            movimientoRuta.colisionarObstaculoRigido();
        }
        else
        {
            movimientoRuta.liberarColisionObstaculoRigido();
        }
    }
}
