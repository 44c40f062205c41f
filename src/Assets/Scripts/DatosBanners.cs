using UnityEngine;
using System.Collections.Generic;

public class DatosBanners : MonoBehaviour {
    public static DatosBanners instancia = null;
    
    public int indicePrimario;
    public int indiceSecundario;
    public int indiceTerciario;

    public List<int> listaOrdenadaIndicesBannersUtilizar;
    public List<EstructDatosBanner> listaDatosBanners;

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
	/// Wraps indicePrioridad by the list length, so 5 with 3 entries picks position 2. An empty
	/// list gives a division by zero. A negative value gives a negative index.
	/// </summary>
	public EstructDatosBanner getEstructDatosBanner(int indicePrioridad = 0)
	{
        int indice = indicePrioridad % listaOrdenadaIndicesBannersUtilizar.Count;
        // Entries are indexes into listaDatosBanners, so each must be within that list's range.
        int indiceEstruc = this.listaOrdenadaIndicesBannersUtilizar[indice];

		return this.listaDatosBanners [indiceEstruc];

	}

	private List<int> listaIndices;
    public string indices = string.Empty;


}
