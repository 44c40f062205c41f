using System.Collections.Generic;
using UnityEngine;

public class AdministradorBanderas : MonoBehaviour
{
    /// <summary>
    /// Sprites are assigned in the Inspector; this component only holds the list.
    /// </summary>
    public List<Sprite> listaImagenes;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
