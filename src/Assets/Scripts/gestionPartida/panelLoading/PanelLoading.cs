using UnityEngine;
using UnityEngine.UI;

public class PanelLoading : MonoBehaviour
{
    public GameObject panelContenido;
    public Text lblLoading;

    // Start is called before the first frame update
    void Start()
    {
        // The text comes from the active language in AdministradorStrings, so that instance must
        // exist before this Start.
        lblLoading.text = AdministradorStrings.instancia.estructLenguaje.loading;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void mostrar()
    {
        panelContenido.SetActive(true);
    }

    public void ocultar()
    {
        panelContenido.SetActive(false);
    }
}
