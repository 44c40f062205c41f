/*
 * Links the multiplayer setup screen to the shared DatosPartida settings. Start loads the stored
 * values into the toggles and sliders, and each change handler plays a button sound and writes its
 * value back at once. actualizarDatosPartida then writes the whole match setup for a chosen track
 * and object set, including values the screen does not expose, such as three laps and a rising
 * difficulty. The gamepad and PC-player toggles are optional, so every use of them is
 * null-checked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUIDatosPartidaMultiplayer : MonoBehaviour
{
    public Slider sliderJugadores;
    public Slider sliderDificultad;
    public Toggle toggleSuma;
    public Toggle toggleResta;
    public Toggle toggleMultiplicacion;
    public Toggle toggleDivision;
    public Toggle toggleUtilizarGamepad;
    public Toggle toggleUtilizarJugadoresPC;
    public InputField txtOp1LimiteInferior;
    public InputField txtOp1LimiteSuperior;
    public InputField txtOp2LimiteInferior;
    public InputField txtOp2LimiteSuperior;
    public InputField txtPatrocinador;
    public ConjuntoDatosPartida conjuntoPistasCarrera;
    private AdministradorBusquedas administradorBusquedas;
    private AdministradorSonidos administradorSonidos;

    // Start is called before the first frame update
    void Start()
    {
        // The sound manager is fetched before the controls are set, because changing a toggle's
        // isOn or a slider's value fires its handler, which plays a sound.
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorSonidos = administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        
        toggleSuma.isOn = DatosPartida.instancia.suma;
        toggleResta.isOn = DatosPartida.instancia.resta;
        toggleMultiplicacion.isOn = DatosPartida.instancia.multiplicacion;
        toggleDivision.isOn = DatosPartida.instancia.division;
        if (toggleUtilizarGamepad != null)
        {
            toggleUtilizarGamepad.isOn = DatosPartida.instancia.utilizarGamePad;
        }
        if (toggleUtilizarJugadoresPC != null)
        {
            toggleUtilizarJugadoresPC.isOn = DatosPartida.instancia.utilizarJugadoresPC;
        }
        // Assigning the sliders may run their handlers, which write the same value back.
        sliderJugadores.value = DatosPartida.instancia.cantidadJugadores;
        sliderDificultad.value = DatosPartida.instancia.dificultad;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onValueChanged_Suma(bool valor)
    {
        administradorSonidos.playSonidoGUIBtn2();
        DatosPartida.instancia.suma = valor;
    }

    public void onValueChanged_Resta(bool valor)
    {
        administradorSonidos.playSonidoGUIBtn2();
        DatosPartida.instancia.resta = valor;
    }

    public void onValueChanged_Multiplicacion(bool valor)
    {
        administradorSonidos.playSonidoGUIBtn2();
        DatosPartida.instancia.multiplicacion = valor;
    }

    public void onValueChanged_Division(bool valor)
    {
        administradorSonidos.playSonidoGUIBtn2();
        DatosPartida.instancia.division = valor;
    }

    public void onValueChanged_SliderVariante()
    {
        administradorSonidos.playSonidoGUIBtn2();
    }

    public void onValueChanged_SliderCantidadJugadores()
    {
        administradorSonidos.playSonidoGUIBtn2();
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one, while
        // actualizarDatosPartida truncates with a cast; for whole-number sliders both agree.
        DatosPartida.instancia.cantidadJugadores = Convert.ToInt32(sliderJugadores.value);
    }

    public void onValueChanged_SliderDificultad()
    {
        administradorSonidos.playSonidoGUIBtn2();
        DatosPartida.instancia.dificultad = Convert.ToInt32(sliderDificultad.value);
    }

    public void onValueChanged_UtilizarGamepad(bool valor)
    {
        administradorSonidos.playSonidoGUIBtn2();
        // Reads the toggle rather than valor; both hold the same state here.
        DatosPartida.instancia.utilizarGamePad = toggleUtilizarGamepad.isOn;
    }

    public void onValueChanged_UtilizarJugadoresPC(bool valor)
    {
        administradorSonidos.playSonidoGUIBtn2();
        DatosPartida.instancia.utilizarJugadoresPC = valor;
    }

    public void onValueChanged_TxtIndicePatrocinador()
    {
    }

    /// <summary>
    /// Fills every match field from the current controls instead of relying on the handlers, clears
    /// the sponsored-event fields and resolves the track and object prefabs from their codes
    /// through conjuntoPistasCarrera.
    /// </summary>
    public void actualizarDatosPartida(string codigoPista, string codigoObjetos, EModoJuego modoJuego, ETipoObjetivo tipoObjetivo)
    {
        DatosPartida.instancia.tipoPartida = ETipoPartida.multijugador;
        DatosPartida.instancia.cantidadJugadores = (int)sliderJugadores.value;
        DatosPartida.instancia.codigoEvento = string.Empty;
        DatosPartida.instancia.eventoPatrocinado = false;
        DatosPartida.instancia.permitirConfiguracion = false;
        // Left unchanged when the screen has no gamepad toggle.
        if (toggleUtilizarGamepad != null)
        {
            DatosPartida.instancia.utilizarGamePad = toggleUtilizarGamepad.isOn;
        }
        DatosPartida.instancia.modoJuego = modoJuego;
        DatosPartida.instancia.tipoObjetivo = tipoObjetivo;
        DatosPartida.instancia.objetivo = 0;
        DatosPartida.instancia.codigoPista = codigoPista;
        DatosPartida.instancia.codigoObjetos = codigoObjetos;
        DatosPartida.instancia.prefabPista = conjuntoPistasCarrera.getPista(codigoPista);
        DatosPartida.instancia.prefabObjetos = conjuntoPistasCarrera.getObjetos(codigoObjetos);
        DatosPartida.instancia.totalVueltas = 3;
        if (toggleUtilizarJugadoresPC != null)
        {
            DatosPartida.instancia.utilizarJugadoresPC = toggleUtilizarJugadoresPC.isOn;
        }
        DatosPartida.instancia.suma = toggleSuma.isOn;
        DatosPartida.instancia.resta = toggleResta.isOn;
        DatosPartida.instancia.multiplicacion = toggleMultiplicacion.isOn;
        DatosPartida.instancia.division = toggleDivision.isOn;
        DatosPartida.instancia.dificultad = (int)sliderDificultad.value;
        // Turns on the time-based difficulty increase with a 15-second interval; the interval and
        // the code list are fixed here and not taken from the screen.
        DatosPartida.instancia.incrementarDificultadSegunTiempo = true;
        DatosPartida.instancia.segundosIncrementoDificultad = 15;
        DatosPartida.instancia.listaCodigosDificultad = generarListaCodigosDificultad("S-O2-002, S-O2-003, S-O3-003, S-O2-004, S-O2-005, S-O2-006, S-O2-007,R-O2-002, R-O2-003, R-O2-004, R-O2-005, R-O2-006,M-O2-001, M-O2-002, M-O2-003, M-O2-004, M-O2-005, M-O2-006,D-O2-001, D-O2-002, D-O2-003, D-O2-004");
    }

    /// <summary>
    /// Splits on commas and trims the spaces around each code, keeping order and duplicates, so
    /// "A1, B2,C3" gives the three entries A1, B2 and C3. Blank pieces are kept as empty strings.
    /// </summary>
    public List<string> generarListaCodigosDificultad(string codigos)
    {
        List<string> listaCodigos = new List<string>();

        string[] arrayCodigos = codigos.Split(',');

        for(int i = 0; i<arrayCodigos.Length; i++)
        {
            string codigoNuevo = arrayCodigos[i].Trim();
            listaCodigos.Add(codigoNuevo);
        }

        return listaCodigos;
    }
}
