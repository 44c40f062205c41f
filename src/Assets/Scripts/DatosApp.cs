using UnityEngine;

public class DatosApp : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake. Later copies destroy themselves, so this always points at the first
    /// loaded object.
    /// </summary>
    public static DatosApp instancia = null;
    
    public ETipoVersion tipoVersion;
    public string versionPruebas;
    public string versionBeta;
    public string versionProduccion;

    void Awake() 
	{

		//Check if instance already exists
		if (instancia == null)
		{
			//if not, set instance to this
			instancia = this;

			//Sets this to not be destroyed when reloading scene
			DontDestroyOnLoad(gameObject);
		}
		//If instance already exists and it's not this:
		else
		{
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of this object.
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Obtiene el numero de version de la aplicacion.
	/// </summary>
	/// <returns>The versiones.</returns>
	public string getVersion()
	{
		// Any tipoVersion other than the three handled returns an empty string.
		string version = string.Empty;

		if (this.tipoVersion == ETipoVersion.pruebas)
		{
			version = this.versionPruebas;
		}
		else if(this.tipoVersion == ETipoVersion.beta)
		{
			version = this.versionBeta;
		}
		else if(this.tipoVersion == ETipoVersion.produccion)
		{
			version = this.versionProduccion;
		}

		return version;
	}
}
