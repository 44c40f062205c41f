using UnityEngine;

public class Configuracion : MonoBehaviour {
  

	// Use this for initialization
	void Start () {
        

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Awake runs before any Start, so the object is marked to persist before a scene change.
    /// </summary>
    void Awake()
    {
        // DontDestroyOnLoad se utiliza para guardar los datos al cambiar de escena.

        DontDestroyOnLoad(this.gameObject);
    }
}
