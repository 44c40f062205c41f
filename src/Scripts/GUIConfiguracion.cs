/*
 * Drives the settings screen where the player enters a username, picks a country and chooses a
 * language. Start loads the stored app data and builds one toggle per line of the countries text
 * asset. It then fills the fields from the stored data and writes the localized labels. Update
 * keeps Save enabled only while both a name and a country are set. guardar filters the name and
 * stores the selected country index and name. It then opens the game scene with the tutorial for
 * first-time players, or the title scene otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

#pragma warning disable 168 // variable declared but not used.
#pragma warning disable 219 // variable assigned but not used.

public class GUIConfiguracion : MonoBehaviour 
{
    //Objetos editoriales
    public TextAsset textoPaises;

    public GameObject contenedor;
    public Scrollbar scrollBarVerticalPaises;
    public GameObject prefabTogglePais;

    public Text lblConfiguracion;
    public Text lblUsuario;
    public Text lblPais;
    public Text lblLenguaje;
    public Text lblIngles;
    public Text lblEspanol;

    public Toggle toggleIngles;
    public Toggle toggleEspanol;
    public InputField txtUsuario;
    
    public Button btnGuardar;
    public Button btnQuitarAnuncios;
    public PanelLoading panelLoading;//para animar pantalla carga

    //Objetos
    AdministradorBusquedas administradorBusquedas;
    AdministradorSonidos administradorSonidos;
    AdministradorDatos administradorDatos;
    AdministradorDatosOnline administradorDatosOnline;

    //Variables
    bool cargandoNivel;
    /// <summary>
    /// The data this screen edits; changes are saved through setDatos in guardar.
    /// </summary>
    EstructDatosApp estructDatosApp;

    bool mostrarTutorial;
    public ControlTutorial controlTutorial;

    string[] arrPaises;

    // Use this for initialization
    void Start () 
    {
        administradorBusquedas=GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();

        administradorSonidos=administradorBusquedas.getAdministradorSonidos().GetComponent<AdministradorSonidos>();
        administradorDatos=administradorBusquedas.getAdministradorDatos().GetComponent<AdministradorDatos>();
        administradorDatosOnline=administradorBusquedas.getAdministradorDatosOnline().GetComponent<AdministradorDatosOnline>();
        estructDatosApp=administradorDatos.getDatos();

        evaluarMostrarTutorial();
        llenarControlesPaises();
        asignarValoresAControles();
        asignarStringsMultilenguaje();

        // The ad-removal purchase button is hidden when the ad probability is zero.
        if(DatosPartida.instancia.probabilidadMuestraAnuncio==0)
        {
            btnQuitarAnuncios.gameObject.SetActive(false);
        }
    }
    
    // Update is called once per frame
    void Update () 
    {
        revisarDatos();
    }

    /// <summary>
    /// Any negative country id counts as a first run, so saving then leads into the tutorial.
    /// </summary>
    void evaluarMostrarTutorial()
    {
        if(estructDatosApp.idPais<0)
        {
            mostrarTutorial=true;
        }
    }

    void asignarStringsMultilenguaje()
    {
        lblConfiguracion.text=AdministradorStrings.instancia.estructLenguaje.configuration;
        lblUsuario.text=AdministradorStrings.instancia.estructLenguaje.username;
        lblPais.text=AdministradorStrings.instancia.estructLenguaje.country;
        lblLenguaje.text=AdministradorStrings.instancia.estructLenguaje.language;
        lblIngles.text=AdministradorStrings.instancia.estructLenguaje.english;
        lblEspanol.text=AdministradorStrings.instancia.estructLenguaje.spanish;
    }

    void llenarControlesPaises()
    {
        string fullText = textoPaises.text;

        arrPaises=fullText.Split(new string[]{System.Environment.NewLine}, System.StringSplitOptions.RemoveEmptyEntries);

        //Se ajusta el tamaño del padre del Toggle Container
        RectTransform rtPaisesContainer=contenedor.GetComponent<RectTransform>();
        // The container is 70 units tall per country, so the scroll area fits the whole list.
        rtPaisesContainer.sizeDelta=new Vector2(0, 70*arrPaises.Length);

        ToggleGroup tGroup=contenedor.GetComponent<ToggleGroup>();

        int indiceToggleSeleccionado=-1;

        //Se añaden los togles en cascada
        for(int i=0;i<arrPaises.Length;i++)
        {
            GameObject togglePais=Instantiate(prefabTogglePais, transform.position, transform.rotation);

            togglePais.name="togglePais-"+i.ToString("000");//se le cambia el nombre por defecto
            togglePais.transform.SetParent(contenedor.transform);

            Toggle tgl=togglePais.GetComponent<Toggle>();
            tgl.group=tGroup;
            
            Text lblTextoNombre=togglePais.GetComponentInChildren<Text>();
            lblTextoNombre.text=arrPaises[i];                   


            //Se Evalua si es la primera vez que se juega (No hay Preferencias guardadas)
            if(estructDatosApp.idPais==-1)
            {
                //Se detecta automáticamente el país
                string sCompletoPais=arrPaises[i];
                // Each line must contain a code in parentheses. The text between the first '(' and
                // the following ')' is compared with the IP-detected code. If that lookup has not
                // finished, the code is still empty and nothing is preselected.
                string[] arrParentesis=sCompletoPais.Split(new char[] {'(', ')'});
                string sCodPais=arrParentesis[1];

                if(sCodPais==UbicacionOnline.instancia.codigoPais)
                {
                    tgl.isOn=true;
                    indiceToggleSeleccionado=i;
                }
            }
            else if(estructDatosApp.idPais>-1 && estructDatosApp.idPais==i)
            {
                // On later runs, the stored id is the line index saved earlier.
                tgl.isOn=true;
                indiceToggleSeleccionado=i;
            }
        }


        //Se mueve la barra de scroll al elemento seleccionado
        if(indiceToggleSeleccionado>-1)
        {
            // Maps the selected index to a scrollbar value that starts at 1 for the first entry
            // and falls linearly. For example, index 127 gives 1-127*100/254/100 = 0.5.
            float valorScrollEstandar=1-(indiceToggleSeleccionado*100/254f/100f);
            if(valorScrollEstandar==0)
            {
                scrollBarVerticalPaises.value=0.0001f;
            }
            scrollBarVerticalPaises.value=valorScrollEstandar;
        }
    }

    public void asignarValoresAControles()
    {
        txtUsuario.text=estructDatosApp.nombre;

        // Other language ids leave both toggles as set in the scene.
        if(estructDatosApp.idLenguaje==(int)ELenguaje.ingles)
        {
            toggleIngles.isOn=true;
        }
        else if(estructDatosApp.idLenguaje==(int)ELenguaje.espanol)
        {
            toggleEspanol.isOn=true;
        }
    }

    /// <summary>
    /// Acts only when the checked language differs from the current one. It then switches the
    /// strings, relabels this screen and records the choice for saving.
    /// </summary>
    public void toggleLenguaje_onValueChanged()
    {
        if(toggleIngles.isOn)
        {
            if(AdministradorStrings.instancia.lenguaje!=ELenguaje.ingles)
            {
                AdministradorStrings.instancia.setLenguaje(ELenguaje.ingles);
                asignarStringsMultilenguaje();
                estructDatosApp.idLenguaje=(int)ELenguaje.ingles;
            }
        }
        else if(toggleEspanol.isOn)
        {
            if(AdministradorStrings.instancia.lenguaje!=ELenguaje.espanol)
            {
                AdministradorStrings.instancia.setLenguaje(ELenguaje.espanol);
                asignarStringsMultilenguaje();
                estructDatosApp.idLenguaje=(int)ELenguaje.espanol;
            }
        }
    }

    public void guardar()
    {
        // The name is upper-cased, filtered and cut to 45 characters before saving.
        estructDatosApp.nombre=RevisionLenguajeOfensivo.instancia.revisarLenguaje(txtUsuario.text, 45);
        // Save can only be pressed with a country selected, which keeps this index at 0 or above
        // for the array lookup below.
        estructDatosApp.idPais=obtenerIndicePaisSeleccionado();
        estructDatosApp.nombrePais=arrPaises[estructDatosApp.idPais];
        administradorDatos.setDatos(estructDatosApp);
        
        // First-time players go straight into the game scene with the tutorial configured; others
        // return to the title scene.
        if(mostrarTutorial)
        {
            controlTutorial.configurarTutorial();//se detectan los gameobjects clave
            StartCoroutine("abrirEscena", Escenas.juego);
        }
        else
        {
            StartCoroutine("abrirEscena", Escenas.titulo);
        }
    }

    /// <summary>
    /// Scans the container's children for the checked toggle and reads its index from the name
    /// after the hyphen; returns -1 if none is on. The toggle group allows at most one to be on, so
    /// the first one found is the answer.
    /// </summary>
    int obtenerIndicePaisSeleccionado()
    {
        int indicePaisSeleccionado=-1;

        for(int i=0;i<contenedor.transform.childCount;i++)
        {
            Toggle tpEvaluar=contenedor.transform.GetChild(i).GetComponent<Toggle>();

            if(tpEvaluar!=null && tpEvaluar.isOn)
            {
                string[] arrNombre=tpEvaluar.name.Split(new string[] {"-"}, System.StringSplitOptions.RemoveEmptyEntries);
                indicePaisSeleccionado=System.Convert.ToInt32(arrNombre[1]);
                break;
            }
        }

        return indicePaisSeleccionado;
    }
    
    void revisarDatos()
    {
        // Runs every frame, so the child scan in obtenerIndicePaisSeleccionado also runs every
        // frame.
        if(txtUsuario.text.Trim()!=string.Empty && obtenerIndicePaisSeleccionado()>-1)
        {
            btnGuardar.interactable=true;
        }
        else
        {
            btnGuardar.interactable=false;
        }
    }

    public void btnQuitarAnuncios_Click()
    {
        administradorSonidos.playSonidoGUIBtn();
        AdministradorIAP.instancia.comprarQuitarAnuncios();
    }

    IEnumerator abrirEscena(string nombreEscena) 
    {
        // Once a load has begun, repeated requests such as a double tap are ignored. The name
        // "quit" exits the application instead of loading a scene.
        if(!cargandoNivel)
        {
            cargandoNivel=true;

            if(panelLoading!=null)
            {
                panelLoading.mostrar();
            }

            administradorSonidos.playSonidoGUIBtn();
            // Yielding here lets the loading panel and click sound start before the scene load
            // begins.
            yield return new WaitForSeconds(0f);

            if (nombreEscena!="quit") 
            {
                SceneManager.LoadScene(nombreEscena);
            }
            else 
            {
                Application.Quit();
                Debug.Log("Have Quit");
            }
        }
    }
}
