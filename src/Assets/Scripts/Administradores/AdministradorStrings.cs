using UnityEngine;
using MiniJSON;

public class AdministradorStrings : MonoBehaviour {
	public ELenguaje lenguaje;
	//variable para almacenar la instancia que se usará en el Singleton y será accedida desde otros scripts
	//la misma tendrá todos los strings
	public static AdministradorStrings instancia = null;
	public TextAsset textoIngles;//se asigna en el inspector
	public TextAsset textoEspanol;//se asigna en el inspector
	public EstructLenguaje estructLenguaje;
	private EstructLenguaje estructIngles;
	private EstructLenguaje estructEspanol;
	private AdministradorBusquedas administradorBusquedas;//usada para obtener el administrador de datos
	private AdministradorDatos administradorDatos; //usada cuando hace falta obtener el idioma seleccionado por el usuario
	void Awake(){
		administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		GameObject objetoDatos = administradorBusquedas.getAdministradorDatos ();
		if (objetoDatos != null) {
			administradorDatos = objetoDatos.GetComponent<AdministradorDatos> ();
		}
		// Singleton: the first instance survives scene loads and any later copy destroys itself.
		// The lookups above run for copies too.
		if (instancia == null) {
			instancia = this;	
			DontDestroyOnLoad (this.gameObject);
			estructLenguaje = new EstructLenguaje();
			// Must run before setLenguaje, which copies the parsed English or Spanish struct.
			deserealizar ();
			//cargar los datos guardados del usuario   
			//en caso de que ya se hayan guardado datos anteriormente, se cargan los mismos
			if (objetoDatos != null) {
				EstructDatosApp estructDatos = administradorDatos.getDatos ();
				// A negative idLenguaje means no language was saved, so the code falls back to
				// English.
				if (estructDatos.idLenguaje >= 0) {
					setLenguaje ((ELenguaje)(estructDatos.idLenguaje)); 
				} else {
					//por defecto se inicia en inglés
					setLenguaje (ELenguaje.ingles);
				}
			} else {
				//en caso de no tener datos guardados se inicia en inglés
				setLenguaje (ELenguaje.ingles);
			}
		} else {
			Destroy (this.gameObject);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}	
	public void deserealizar(){
		//parsear el archivo JSON
		string datosJson = textoIngles.text;
		estructIngles = JsonUtility.FromJson<EstructLenguaje>(datosJson);
		datosJson = textoEspanol.text;
		estructEspanol = JsonUtility.FromJson<EstructLenguaje>(datosJson);
	}
	public void setLenguaje(ELenguaje lenguaje){
		this.lenguaje = lenguaje;
		switch (lenguaje) {
		case ELenguaje.ingles:
			estructLenguaje = estructIngles;
			break;
		case ELenguaje.espanol:
			estructLenguaje = estructEspanol;
			break;
		// Any other value updates lenguaje but keeps the previous estructLenguaje.
		default :
			break;
		}
	}
}
