/*
 * Moves a player sideways between seven lanes, indices -3 to 3, whose x position is the index
 * times 2. moverIzq and moverDer shift one lane when a sideways ray hits nothing and no other
 * shift is running, and they update the lane index only when the iTween tween ends. moverACarril
 * goes straight to any lane and records the new index at once. Every tween writes the x position
 * through posicionar.
 */
using UnityEngine;

public class MovimientoIzqDer : MonoBehaviour
{
    public int indiceCarrilInicial;
    private int indiceCarrilActual;
    private int indiceCarrilDestino;
    private int minIndice = -3;
    private int maxIndice = 3;
    private int desplazamientoCarril = 2;
    private float tiempoCambioCarril = 0.15f;
    /// <summary>
    /// Tween name that lets StopByName find this object's lane shift; set in Start from the parent
    /// or grandparent name.
    /// </summary>
    private string nombre = string.Empty;
    private ETipoMovimiento tipoMovimiento;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;
    //Raycast
    private RaycastHit hit;
    public LayerMask mascara = -1;
    private float longitudRayo = 2.5f;

    // Start is called before the first frame update
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        tipoMovimiento = ETipoMovimiento.estatico;
        Vector3 pos = transform.localPosition;
        // Places the object on its starting lane right away, so lane 2 gives x 4.
        pos.x = indiceCarrilInicial * desplazamientoCarril;
        transform.localPosition = pos;
        indiceCarrilActual = indiceCarrilInicial;
        // For a human player the name comes from one level higher up the hierarchy than for a PC
        // player.
        if(GetComponentInParent<MovimientoRuta>().humano)
        {
            nombre = transform.parent.parent.gameObject.name;
        }
        else
        {
            nombre = transform.parent.gameObject.name;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public int getIndiceCarrilActual()
    {
        return indiceCarrilActual;
    }

    /// <summary>
    /// Mover el PC a un carril específico.
    /// </summary>
    /// <param name="indiceCarrilDestino">Indice del carril al que se quiere mover el PC.</param>
    public void moverACarril(int indiceCarrilDestino)
    {
        //Si ya esta en el carril que se quiere mover no lo hace
        if (indiceCarrilActual!=indiceCarrilDestino)
        {
            // Tween time grows with distance: lane -1 to lane 2 is 3 lanes, so 0.45 s, ending at x
            // 4.
            int cantidadDesplazamientos = Mathf.Abs(indiceCarrilDestino - indiceCarrilActual);
            // Set before the tween runs, so the index already reads the destination during the
            // move.
            indiceCarrilActual = indiceCarrilDestino;
            iTween.ValueTo(gameObject, iTween.Hash("from", transform.localPosition.x, "to", indiceCarrilDestino * desplazamientoCarril, "time", tiempoCambioCarril * cantidadDesplazamientos, "easetype", iTween.EaseType.linear, "onupdate", "posicionar", "oncomplete", "terminar"));

        }
    }

    public void moverACarrilInicial()
    {
        moverACarril(indiceCarrilInicial);
    }

    /// <summary>
    /// Mover el PC a un carril aleatorio.
    /// </summary>
    public void moverACarrilAleatorio()
    {
        // The integer Random.Range excludes its upper bound, hence the +1 so that lane 3 can be
        // chosen.
        int carrilAleatorio = Random.Range(minIndice, maxIndice + 1);
        moverACarril(carrilAleatorio);
    }

    public void moverIzq()
    {
        //Validar que se puede mover
        if (indiceCarrilActual - 1 >= minIndice && tipoMovimiento == ETipoMovimiento.estatico)
        {
            Vector3 direccionRayo = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            // A ray of 2.5 units, a little more than one lane, to the left; a hit on mascara
            // cancels the move.
            bool impacto = Physics.Raycast(direccionRayo, -1 * transform.right, out hit, longitudRayo, mascara);
            
            if (!impacto)
            {
                //Detener movimiento del otro lado
                if(tipoMovimiento== ETipoMovimiento.der)
                {
                    iTween.StopByName(nombre);
                    tipoMovimiento = ETipoMovimiento.estatico;
                }
                administradorSonidos.playSonidoJugadorCambiarCarril();
                tipoMovimiento = ETipoMovimiento.izq;
                // indiceCarrilActual stays on the old lane until terminarMovimientoIzq decrements
                // it.
                indiceCarrilDestino = indiceCarrilActual - 1;
                iTween.ValueTo(gameObject, iTween.Hash("name", nombre, "from", transform.localPosition.x, "to", indiceCarrilDestino * desplazamientoCarril, "time", tiempoCambioCarril, "easetype", iTween.EaseType.linear, "onupdate", "posicionar", "oncomplete", "terminarMovimientoIzq"));
            }
        }
    }

    public void moverDer()
    {
        //Validar que se puede mover
        if (indiceCarrilActual + 1 <= maxIndice && tipoMovimiento == ETipoMovimiento.estatico)
        {
            Vector3 direccionRayo = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            bool impacto = Physics.Raycast(direccionRayo, transform.right, out hit, longitudRayo, mascara);
            if (!impacto)
            {
                if(tipoMovimiento== ETipoMovimiento.izq)
                {
                    iTween.StopByName(nombre);
                    tipoMovimiento = ETipoMovimiento.estatico;
                }
                administradorSonidos.playSonidoJugadorCambiarCarril();
                tipoMovimiento = ETipoMovimiento.der;
                indiceCarrilDestino = indiceCarrilActual + 1;
                iTween.ValueTo(gameObject, iTween.Hash("name",nombre,"from", transform.localPosition.x, "to", indiceCarrilDestino * desplazamientoCarril, "time", tiempoCambioCarril, "easetype", iTween.EaseType.linear, "onupdate", "posicionar", "oncomplete", "terminarMovimientoDer"));
            }
        }
    }

    /// <summary>
    /// onupdate callback that receives the tweened x; y and z are kept so that other movement is
    /// not overwritten.
    /// </summary>
    private void posicionar(float posicion)
    {
        transform.localPosition = new Vector3(posicion, transform.localPosition.y, transform.localPosition.z);
    }

    private void terminarMovimientoDer()
    {
        indiceCarrilActual++;
        tipoMovimiento = ETipoMovimiento.estatico;
    }

    private void terminarMovimientoIzq()
    {
        indiceCarrilActual--;
        tipoMovimiento = ETipoMovimiento.estatico;
    }
}
