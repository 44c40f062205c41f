/*
 * Forwards on-screen or gamepad actions for one player to that player's movement, question and
 * neurometer components. Start locates them once by player index, so every action method needs
 * Start to have run first, or the cached references are still null.
 */
using UnityEngine;

public class GUIAcciones : MonoBehaviour {
    private MovimientoRuta movimientoRuta;
    private MovimientoIzqDer movimientoIzqDer;
    private PreguntaNumerica pregunta;
    private int indiceJugador;
    private bool neuroTurboHabilitado;
    private PanelNeurometro panelNeurometro;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;


    // Use this for initialization
    void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();

        // The index is the part after the first '-' in the parent's name, e.g. a parent named
        // "Panel-2" gives 2; a name without '-' throws IndexOutOfRangeException and a non-number
        // part throws FormatException.
        indiceJugador = int.Parse ((transform.parent.gameObject.name.Split('-')[1]));

        // ToString("00") pads to two digits, so index 2 looks for GrupoJugador-02; if no such
        // object exists, Find returns null and the next line throws NullReferenceException.
        GameObject grupoJugador = GameObject.Find("GrupoJugador-" + indiceJugador.ToString("00"));
        movimientoRuta = grupoJugador.GetComponentInChildren<MovimientoRuta>();
        movimientoIzqDer= grupoJugador.GetComponentInChildren<MovimientoIzqDer>();
        pregunta = grupoJugador.GetComponentInChildren<PreguntaNumerica>();

        // The neurometer panel is looked up among the parent's children, not in the player group.
        panelNeurometro = transform.parent.GetComponentInChildren<PanelNeurometro>();

    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void saltar() {
        movimientoRuta.saltar();
    }

    public void atacar()
    {
        movimientoRuta.atacar();
    }

    public void moverIzq()
    {
        movimientoIzqDer.moverIzq();
    }

    public void moverDer()
    {
        movimientoIzqDer.moverDer();
    }

    public void recibirRespuesta(int indice)
    {
        pregunta.recibirRespuesta(indice);
    }

    public void neuroTurbo()
    {
        movimientoRuta.aplicarNeuroTurbo();
    }

    public void gamePadNeuroTurbo_Press()
    {
        panelNeurometro.btnNeuroTurbo_Click();
    }

}
