/*
 * Counts a streak of correct answers on a slider and unlocks a turbo button when the streak
 * reaches the maximum. While measuring, a hit adds one and a miss resets the count to zero.
 * Filling the meter moves it to the Lleno state, where it ignores answers until the button is
 * clicked. The click calls guiAcciones.neuroTurbo and starts measuring again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelNeurometro : MonoBehaviour
{
    public Slider sliderNeurometro;
    public Button btnNeuroTurbo;
    public GameObject animacionColor;
    public GameObject animacionColorBorde;
    public GUIAcciones guiAcciones;

    private EEstadoNuerometro estadoNeurometro;
    private int medida;
    /// <summary>
    /// Start replaces this with the match data value, so 10 applies only before Start runs.
    /// </summary>
    private int maxMedida = 10;
    private bool neuroTurboHabilitado;

    // Start is called before the first frame update
    void Start()
    {
        maxMedida = DatosPartida.instancia.maxMedidaNeurometro;
        estadoNeurometro = EEstadoNuerometro.Midiendo;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ingresarAcierto()
    {
        if (estadoNeurometro == EEstadoNuerometro.Midiendo)
        {
            medida += 1;
            actualizarMedida();
        }
    }

    public void ingresarError()
    {
        if (estadoNeurometro == EEstadoNuerometro.Midiendo)
        {
            medida = 0;
            actualizarMedida();
        }
    }

    void actualizarMedida()
    {
        // Multiplying by 1f forces float division; 7 of 10 gives 0.7, not the integer result 0.
        float porcentajeMedida = medida / (maxMedida * 1f);
        sliderNeurometro.value = porcentajeMedida;
        if (porcentajeMedida >= 1)
        {
            btnNeuroTurbo.interactable = true;
            neuroTurboHabilitado = true;
            animacionColor.SetActive(true);
            animacionColorBorde.SetActive(true);
            // The count resets here, but the slider stays full because its value was set above.
            medida = 0;
            estadoNeurometro = EEstadoNuerometro.Lleno;
        }
        else
        {
            btnNeuroTurbo.interactable = false;
            neuroTurboHabilitado = false;
            animacionColor.SetActive(false);
            animacionColorBorde.SetActive(false);
        }
    }

    public void btnNeuroTurbo_Click()
    {
        if (neuroTurboHabilitado)
        {
            estadoNeurometro = EEstadoNuerometro.Midiendo;
            guiAcciones.neuroTurbo();
            btnNeuroTurbo.interactable = false;
            neuroTurboHabilitado = false;
            animacionColor.SetActive(false);
            animacionColorBorde.SetActive(false);
            // With medida already 0, this redraws the slider as empty and keeps the button off.
            actualizarMedida();
        }
    }
}
