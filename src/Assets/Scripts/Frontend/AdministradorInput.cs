/*
 * Reads each player's keyboard or gamepad input by its Unity Input Manager name and turns it into
 * calls on the GUIAcciones component of that player's panel. Start finds the lookup manager, the
 * UI manager, the match configuration and the game, then collects the panels PanelJugador-01,
 * PanelJugador-02 and so on under PanelJugadores and takes one GUIAcciones from each. Update polls
 * input only while the game is Activo or Tutorial and the app is not an iPhone player build.
 * leerEntradas then runs one block per player, and player N always sends to listaGuiAcciones[N-1].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdministradorInput : MonoBehaviour
{
    //Variables a nivel de clase
    //Inputs Jugador 1
    public const string P1Horizontal = "P1-Horizontal";
    /// <summary>
    /// Each string must match an axis or button defined in the project's Input Manager, because
    /// Unity throws an ArgumentException when GetButton or GetAxisRaw is given a name that is not
    /// set up there.
    /// </summary>
    public const string P1Vertical = "P1-Vertical";
    public const string P1Respuesta1="P1-Respuesta-01";
    public const string P1Respuesta2="P1-Respuesta-02";
    public const string P1Respuesta3="P1-Respuesta-03";
    public const string P1Respuesta4="P1-Respuesta-04";
    public const string P1Saltar="P1-Saltar";
    public const string P1Atacar="P1-Atacar";
    public const string P1NeurometroBtn="P1-Neurometro-Btn";
    /// <summary>
    /// The Neurometro action has both a button name and an axis name, so a pad can trigger it from
    /// a digital button or from an analog axis such as a trigger.
    /// </summary>
    public const string P1NeurometroEje="P1-Neurometro-Eje";
    public const string P1Pausa="P1-Pausa";
    //Inputs Jugador 2
    public const string P2Horizontal = "P2-Horizontal";
    public const string P2Vertical = "P2-Vertical";
    public const string P2Respuesta1="P2-Respuesta-01";
    public const string P2Respuesta2="P2-Respuesta-02";
    public const string P2Respuesta3="P2-Respuesta-03";
    public const string P2Respuesta4="P2-Respuesta-04";
    public const string P2Saltar="P2-Saltar";
    public const string P2Atacar="P2-Atacar";
    public const string P2NeurometroBtn="P2-Neurometro-Btn";
    public const string P2NeurometroEje="P2-Neurometro-Eje";
    public const string P2Pausa="P2-Pausa";
    //Inputs Jugador 3
    public const string P3Horizontal = "P3-Horizontal";
    public const string P3Vertical = "P3-Vertical";
    public const string P3Respuesta1="P3-Respuesta-01";
    public const string P3Respuesta2="P3-Respuesta-02";
    public const string P3Respuesta3="P3-Respuesta-03";
    public const string P3Respuesta4="P3-Respuesta-04";
    public const string P3Saltar="P3-Saltar";
    public const string P3Atacar="P3-Atacar";
    public const string P3NeurometroBtn="P3-Neurometro-Btn";
    public const string P3NeurometroEje="P3-Neurometro-Eje";
    public const string P3Pausa="P3-Pausa";
    //Inputs Jugador 4
    public const string P4Horizontal = "P4-Horizontal";
    public const string P4Vertical = "P4-Vertical";
    public const string P4Respuesta1="P4-Respuesta-01";
    public const string P4Respuesta2="P4-Respuesta-02";
    public const string P4Respuesta3="P4-Respuesta-03";
    public const string P4Respuesta4="P4-Respuesta-04";
    public const string P4Saltar="P4-Saltar";
    public const string P4Atacar="P4-Atacar";
    public const string P4NeurometroBtn="P4-Neurometro-Btn";
    public const string P4NeurometroEje="P4-Neurometro-Eje";
    public const string P4Pausa="P4-Pausa";
    AdministradorBusquedas administradorBusquedas;
    AdministradorUI administradorUI;
    /// <summary>
    /// Holds the panels found in order, so position i belongs to player i+1.
    /// </summary>
    List<GameObject> listaPanelesJugadores;
    /// <summary>
    /// Runs parallel to listaPanelesJugadores, one entry per panel. This list is what leerEntradas
    /// indexes.
    /// </summary>
    List<GUIAcciones> listaGuiAcciones;
    ConfiguracionPartida configuracionPartida;
    /// <summary>
    /// Set at the top of each player block and used only to build the list index. Between frames it
    /// keeps the number of the last block that ran.
    /// </summary>
    int numeroJugador;
    Juego juego;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find looks up by name and only finds active objects, so the scene needs an
        // active object named AdministradorBusquedas when Start runs.
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        administradorUI = administradorBusquedas.getAdministradorUI().GetComponent<AdministradorUI>();
        configuracionPartida = administradorBusquedas.getJuego().GetComponent<ConfiguracionPartida>();
        juego = administradorBusquedas.getJuego().GetComponent<Juego>();
        
        // transform.Find only searches direct children by name, so PanelJugadores must sit
        // directly under the canvas.
        GameObject canvas=administradorUI.canvas,
        panelJugadores=canvas.transform.Find("PanelJugadores").gameObject;
        
        listaPanelesJugadores = new List<GameObject>();
        // Uses the configured count cantidadJugadoresH to decide how many panels to look for.
        // leerEntradas instead gates on DatosPartida.instancia.cantidadJugadores.
        for(int i=0; i<configuracionPartida.cantidadJugadoresH; i++)
        {
            // ToString("00") pads with zeros, so i=0 looks for "PanelJugador-01" and i=9 looks for
            // "PanelJugador-10".
            if(panelJugadores.transform.Find("PanelJugador-"+(i+1).ToString("00"))!=null)
            {
                GameObject panelJugador = panelJugadores.transform.Find("PanelJugador-"+(i+1).ToString("00")).gameObject;
                listaPanelesJugadores.Add(panelJugador);
            }
            else
            {
                // Stops at the first missing number, which keeps the list contiguous. If 02 is
                // missing, a present 03 is never added.
                break;
            }
        }

        listaGuiAcciones=new List<GUIAcciones>();
        for(int i=0; i<listaPanelesJugadores.Count; i++)
        {
            // GetComponentInChildren also checks the panel itself and returns the first active
            // match. When a panel has none, null is stored at that index.
            GUIAcciones guiAccion = listaPanelesJugadores[i].GetComponentInChildren<GUIAcciones>();
            listaGuiAcciones.Add(guiAccion);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Input is ignored in every other game state, so menus or pauses do not move players.
        if(juego.getEstado()==EstadoJuego.Activo || juego.getEstado()==EstadoJuego.Tutorial)
        {
            if(Application.platform!=RuntimePlatform.IPhonePlayer)
            {
                leerEntradas();
            }
        }
        
    }

    /// <summary>
    /// The blocks are cumulative rather than exclusive. A count of 3 runs the blocks for players 1,
    /// 2 and 3 in that order in the same frame. A count of 0 runs none.
    /// </summary>
    void leerEntradas()
    {   
        // The list needs at least this many entries. Otherwise the index for a higher player is
        // outside listaGuiAcciones.
        if(DatosPartida.instancia.cantidadJugadores>=1)
        {
            numeroJugador=1;
            // GetButtonDown is true only on the frame the button goes down, so holding an answer
            // button sends one answer.
            if(Input.GetButtonDown(P1Respuesta1))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(1);
            }
            if(Input.GetButtonDown(P1Respuesta2))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(2);
            }
            if(Input.GetButtonDown(P1Respuesta3))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(3);
            }
            if(Input.GetButtonDown(P1Respuesta4))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(4);
            }
            if(Input.GetButtonDown(P1Saltar))
            {
                listaGuiAcciones[numeroJugador-1].saltar();
            }
            if(Input.GetButtonDown(P1Atacar))
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            // GetButton is true on every frame the button is held, so gamePadNeuroTurbo_Press
            // repeats each frame for as long as it is pressed.
            if(Input.GetButton(P1NeurometroBtn))
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            // Checked independently of the button. Pressing both in one frame calls
            // gamePadNeuroTurbo_Press twice.
            if(Input.GetAxisRaw(P1NeurometroEje)>0)
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            // GetAxisRaw returns -1, 0 or 1 for keys and the unsmoothed value for sticks. Holding
            // up calls saltar on every frame, unlike the Saltar button, which fires once per
            // press.
            if(Input.GetAxisRaw(P1Vertical)>0)
            {
                listaGuiAcciones[numeroJugador-1].saltar();   
            }
            // Down on the vertical axis maps to atacar, matching the Atacar button but firing
            // every frame it is held.
            if(Input.GetAxisRaw(P1Vertical)<0)
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            // Positive horizontal calls moverDer and negative calls moverIzq. The two checks are
            // exclusive for a single value, and either one repeats each frame while the axis is
            // held.
            if(Input.GetAxisRaw(P1Horizontal)>0)
            {
                listaGuiAcciones[numeroJugador-1].moverDer();
            }
            if(Input.GetAxisRaw(P1Horizontal)<0)
            {
                listaGuiAcciones[numeroJugador-1].moverIzq();
            }
        }

        // Same mapping as player 1, using the P2 names and list index 1.
        if(DatosPartida.instancia.cantidadJugadores>=2)
        {
            numeroJugador=2;
            if(Input.GetButtonDown(P2Respuesta1))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(1);
            }
            if(Input.GetButtonDown(P2Respuesta2))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(2);
            }
            if(Input.GetButtonDown(P2Respuesta3))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(3);
            }
            if(Input.GetButtonDown(P2Respuesta4))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(4);
            }
            if(Input.GetButtonDown(P2Saltar))
            {
                listaGuiAcciones[numeroJugador-1].saltar();
            }
            if(Input.GetButtonDown(P2Atacar))
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            if(Input.GetButton(P2NeurometroBtn))
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            if(Input.GetAxisRaw(P2NeurometroEje)>0)
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            if(Input.GetAxisRaw(P2Vertical)>0)
            {
                listaGuiAcciones[numeroJugador-1].saltar();   
            }
            if(Input.GetAxisRaw(P2Vertical)<0)
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            if(Input.GetAxisRaw(P2Horizontal)>0)
            {
                listaGuiAcciones[numeroJugador-1].moverDer();
            }
            if(Input.GetAxisRaw(P2Horizontal)<0)
            {
                listaGuiAcciones[numeroJugador-1].moverIzq();
            }
        }
        
        // Same mapping with the P3 names and list index 2.
        if(DatosPartida.instancia.cantidadJugadores>=3)
        {
            numeroJugador=3;
            if(Input.GetButtonDown(P3Respuesta1))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(1);
            }
            if(Input.GetButtonDown(P3Respuesta2))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(2);
            }
            if(Input.GetButtonDown(P3Respuesta3))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(3);
            }
            if(Input.GetButtonDown(P3Respuesta4))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(4);
            }
            if(Input.GetButtonDown(P3Saltar))
            {
                listaGuiAcciones[numeroJugador-1].saltar();
            }
            if(Input.GetButtonDown(P3Atacar))
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            if(Input.GetButton(P3NeurometroBtn))
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            if(Input.GetAxisRaw(P3NeurometroEje)>0)
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            if(Input.GetAxisRaw(P3Vertical)>0)
            {
                listaGuiAcciones[numeroJugador-1].saltar();   
            }
            if(Input.GetAxisRaw(P3Vertical)<0)
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            if(Input.GetAxisRaw(P3Horizontal)>0)
            {
                listaGuiAcciones[numeroJugador-1].moverDer();
            }
            if(Input.GetAxisRaw(P3Horizontal)<0)
            {
                listaGuiAcciones[numeroJugador-1].moverIzq();
            }
        }
        
        // Same mapping with the P4 names and list index 3. This is the last block, so a count
        // above 4 still reads only four players.
        if(DatosPartida.instancia.cantidadJugadores>=4)
        {
            numeroJugador=4;
            if(Input.GetButtonDown(P4Respuesta1))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(1);
            }
            if(Input.GetButtonDown(P4Respuesta2))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(2);
            }
            if(Input.GetButtonDown(P4Respuesta3))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(3);
            }
            if(Input.GetButtonDown(P4Respuesta4))
            {
                listaGuiAcciones[numeroJugador-1].recibirRespuesta(4);
            }
            if(Input.GetButtonDown(P4Saltar))
            {
                listaGuiAcciones[numeroJugador-1].saltar();
            }
            if(Input.GetButtonDown(P4Atacar))
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            if(Input.GetButton(P4NeurometroBtn))
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            if(Input.GetAxisRaw(P4NeurometroEje)>0)
            {
                listaGuiAcciones[numeroJugador-1].gamePadNeuroTurbo_Press();
            }
            if(Input.GetAxisRaw(P4Vertical)>0)
            {
                listaGuiAcciones[numeroJugador-1].saltar();   
            }
            if(Input.GetAxisRaw(P4Vertical)<0)
            {
                listaGuiAcciones[numeroJugador-1].atacar();
            }
            if(Input.GetAxisRaw(P4Horizontal)>0)
            {
                listaGuiAcciones[numeroJugador-1].moverDer();
            }
            if(Input.GetAxisRaw(P4Horizontal)<0)
            {
                listaGuiAcciones[numeroJugador-1].moverIzq();
            }

        }

    }
}
