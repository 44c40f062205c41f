using System.Collections.Generic;
using UnityEngine;

public class AsignarDificultadJugadoresPC : MonoBehaviour
{
    private AdministradorBusquedas administradorBusquedas;

    public List<EstructConfiguracionControlPC> listaConfiguracionDificultad;

    // Start is called before the first frame update
    void Start()
    {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
        if (DatosPartida.instancia.utilizarJugadoresPC)
        {
            int nivelDificultadProgresivo = 0;
            
            if (DatosPartida.instancia.tipoPartida == ETipoPartida.progresivo)
                nivelDificultadProgresivo = DatosPartida.instancia.dificultadNivelProgresivo;

            asignarDificultadJugadoresPC(DatosPartida.instancia.dificultad, nivelDificultadProgresivo);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void asignarDificultadJugadoresPC(int nivelDificultad, int nivelDificultadProgresivo)
    {
        GameObject jugadoresPC = administradorBusquedas.getJugadoresPC();
        for (int x= 0; x< jugadoresPC.transform.childCount; x++)
        {
            ControlPC controlPC = jugadoresPC.transform.GetChild(x).gameObject.GetComponent<ControlPC>();

            // Para las exhibiciones, la dificultad se define en el 
            // nivelDificultad definido por el usuario y el nivel de 
            // dificultad progresivo
            int indice = Mathf.Clamp(nivelDificultad + nivelDificultadProgresivo, 0, listaConfiguracionDificultad.Count);

            controlPC.configuracion = listaConfiguracionDificultad[indice - 1];

            // Called for every PC player, whatever the objective; the method receives the
            // configuration that was just assigned.
            controlPC.aplicarModificacionesDueloBlancoNegro();
        }
    }
}
