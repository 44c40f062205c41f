/*
 * Integrates a vehicle's forward and vertical speed, one time step per call. getVelocidad advances
 * the forward speed from the value kept since the previous call, using the acceleration and cap of
 * the current movement state. It then scales the result by the route length given to
 * setLongitudRuta. getVelocidadY does the same for vertical speed under fixed gravity, starting
 * from the value setVelocidadInicialY last stored, such as the jump impulse from getImpulsoSalto.
 */
using UnityEngine;

public class FisicaVehiculo : MonoBehaviour
{
    public float aceleracion;
    public float desaceleracion;
    public float aceleracionTurbo;
    public float aceleracionSuperTurbo;
    public float velocidadMinimaRetraso;
    public float desaceleracionRetraso;
    private float velocidad;
    /// <summary>
    /// Unscaled forward speed carried between calls; each result of getVelocidad becomes the
    /// starting speed for the next step.
    /// </summary>
    private float velocidadInicial;
    private float velocidadMaximaReal;
    private float velocidadMaximaTurboReal;
    public float velocidadMaxima = 1;
    public float velocidadMinima = 1;
    public float velocidadMaximaTurbo = 1;
    public float velocidadMaximaSuperTurbo = 1;
    private float velocidadY;
    private float velocidadInicialY;
    private float longitudRuta; 

    private float gravedad = -9.8f;
    private float velocidadInicialSalto = 6.5f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Each call is one integration step, so tiempo is the time since the previous call. Example:
    /// velocidadInicial 5, aceleracion 2 and tiempo 0.1 in acelerando give 5.2 before scaling.
    /// </summary>
    public float getVelocidad(float tiempo, EEstadoMovimiento estadoMovimiento, int monedas)
    {
        // Every 10 coins raise the normal and turbo caps by 0.5, so velocidadMaxima 10 with 20
        // coins gives a cap of 11. The super turbo cap gets no coin bonus.
        velocidadMaximaReal = velocidadMaxima + (((float)monedas / 10) * 0.5f);
        velocidadMaximaTurboReal = velocidadMaximaTurbo + (((float)monedas / 10) * 0.5f);

        switch (estadoMovimiento)
        {
            case EEstadoMovimiento.acelerando:
                //Velocidad Inicial + t*aceleracion                
                velocidad = (aceleracion * tiempo) + velocidadInicial;
                //Validar velocidad maxima acelerando
                if (velocidad > velocidadMaximaReal)
                {
                    velocidad = velocidadMaximaReal;
                }
                break;
            // desaceleracion is added, so it must be negative for the speed to drop; the result is
            // floored at velocidadMinima.
            case EEstadoMovimiento.desacelerando:
                //Velocidad Inicial + t*deceleracion                
                velocidad = (desaceleracion * tiempo) + velocidadInicial;
                //Validar velocidad minima
                if (velocidad < velocidadMinima)
                {
                    velocidad = velocidadMinima;
                }
                break;
            case EEstadoMovimiento.turbo:
                //Velocidad Inicial + t*aceleracionTurbo                
                velocidad = (aceleracionTurbo * tiempo) + velocidadInicial;
                //Validar velocidad máxima turbo
                if (velocidad > velocidadMaximaTurboReal)
                {
                    velocidad = velocidadMaximaTurboReal;
                }
                break;
            case EEstadoMovimiento.superTurbo:
                //Velocidad Inicial + t*aceleracionSuperTurbo                
                velocidad = (aceleracionSuperTurbo * tiempo) + velocidadInicial;
                //Validar velocidad máxima super turbo
                if (velocidad > velocidadMaximaSuperTurbo)
                {
                    velocidad = velocidadMaximaSuperTurbo;
                }
                break;
            case EEstadoMovimiento.retraso:
                //Velocidad Inicial + t*desaceleracionRetraso                
                velocidad = (desaceleracionRetraso * tiempo) + velocidadInicial;
                //Validar velocidad movimiento retraso
                if (velocidad < velocidadMinimaRetraso)
                {
                    velocidad = velocidadMinimaRetraso;
                }
                break;

            default:
                break;
        }

        velocidadInicial = velocidad;

        // Converts to a fraction of the route, so with a route of 100 a speed of 11 becomes 0.11.
        // setLongitudRuta must have set a nonzero length first.
        velocidad = velocidad / longitudRuta;

        return velocidad;
    }

    /// <summary>
    /// Example: from an impulse of 6.5, a step of 0.1 gives 6.5 - 0.98 = 5.52, and the speed turns
    /// negative after about 0.66 s of steps.
    /// </summary>
    public float getVelocidadY(float tiempo)
    {
        //Velocidad Inicial + t*gravedad
        velocidadY = (gravedad * tiempo) + velocidadInicialY;
        velocidadInicialY = velocidadY;
        return velocidadY;
    }

    public void setVelocidadInicialY(float pVelocidadInicialY)
    {
        velocidadInicialY = pVelocidadInicialY;
    }

    public float getGravedad()
    {
        return gravedad;
    }

    public float getImpulsoSalto()
    {
        return velocidadInicialSalto;
    }

    public void setLongitudRuta(float plongitudRuta)
    {
        longitudRuta = plongitudRuta;
    }
}
