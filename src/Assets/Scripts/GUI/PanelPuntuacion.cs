/*
 * One row of a score table. Its fields are wired to the row's images, labels and difficulty icons,
 * and PanelGameOver fills them right after instantiating it. That happens before Unity calls
 * Start, so asignarBandera and asignarImgPersonaje each call inicializar first. inicializar looks
 * up the flag and player-style managers once, guarded by inicializado.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPuntuacion : MonoBehaviour 
{
    public Image imgBandera;    
    public Image imgPersonaje;
    public Text lblPosicion;
    public Text lblNomnbre;
    public Text lblPuntuacion;

    public GameObject panelDificultad;
    public GameObject iconoDificultad1;
    public GameObject iconoDificultad2;
    public GameObject iconoDificultad3;
    public GameObject iconoDificultad4;

    private AdministradorBusquedas administradorBusquedas;
    private AdministradorBanderas administradorBanderas;
    private EstilosJugadores estilosJugadores;

    /// <summary>
    /// Set after the first lookup, so Start and the assign methods share a single lookup.
    /// </summary>
    private bool inicializado;

	// Use this for initialization
	void Start () 
    {
        inicializar();
	}

    private void inicializar()
    {
        if (!inicializado)
        {
            administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
            administradorBanderas = administradorBusquedas.getAdministradorBanderas().GetComponent<AdministradorBanderas>();
            estilosJugadores = administradorBusquedas.getEstilosJugadores().GetComponent<EstilosJugadores>();
            inicializado = true;
        }    
    }

	// Update is called once per frame
	void Update () 
    {
		
	}

    /// <summary>
    /// A null or empty id leaves the prefab's flag in place. Otherwise the id is parsed as an index
    /// into listaImagenes, so "12" picks the thirteenth sprite. Non-numeric text makes
    /// Convert.ToInt32 throw FormatException.
    /// </summary>
    public void asignarBandera(string idPais)
    {
        inicializar();

        if (idPais != null && idPais != string.Empty)
        {
            int indicePais = System.Convert.ToInt32(idPais);
            imgBandera.sprite = administradorBanderas.listaImagenes[indicePais];
        }
    }

    /// <summary>
    /// Same rule for the face image: the parsed id indexes listaEstilosJugador and that entry's
    /// imagenCara is used.
    /// </summary>
    public void asignarImgPersonaje(string idColor)
    {
        inicializar();

        if (idColor != null && idColor != string.Empty)
        {            
            int indiceColorPreferido = System.Convert.ToInt32(idColor);
            imgPersonaje.sprite = estilosJugadores.listaEstilosJugador[indiceColorPreferido].imagenCara;
        }
    }

    /// <summary>
    /// "-1" hides the whole difficulty panel, and "0" to "4" show that many icons counting from the
    /// first, so "2" shows icons 1 and 2. Any other string changes nothing, and this method never
    /// reactivates panelDificultad once it is hidden.
    /// </summary>
    public void asignarDificultad(string dificultad)
    {
        switch (dificultad)
        {                 
            case "-1":
                panelDificultad.SetActive(false);
                break;
            case "0":
                iconoDificultad1.SetActive(false);
                iconoDificultad2.SetActive(false);
                iconoDificultad3.SetActive(false);
                iconoDificultad4.SetActive(false);
                break;
            case "1":
                iconoDificultad1.SetActive(true);
                iconoDificultad2.SetActive(false);
                iconoDificultad3.SetActive(false);
                iconoDificultad4.SetActive(false);
                break;
            case "2":
                iconoDificultad1.SetActive(true);
                iconoDificultad2.SetActive(true);
                iconoDificultad3.SetActive(false);
                iconoDificultad4.SetActive(false);
                break;
            case "3":
                iconoDificultad1.SetActive(true);
                iconoDificultad2.SetActive(true);
                iconoDificultad3.SetActive(true);
                iconoDificultad4.SetActive(false);
                break;
            case "4":
                iconoDificultad1.SetActive(true);
                iconoDificultad2.SetActive(true);
                iconoDificultad3.SetActive(true);
                iconoDificultad4.SetActive(true);             
                break;
            default:
                break;
        }
    }
}
