using UnityEngine;

/// <summary>
/// Unity still calls the empty Start and Update defined here.
/// </summary>
public class AsignarPosicionesIniciales : MonoBehaviour
{
    private AdministradorBusquedas administradorBusquedas;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
