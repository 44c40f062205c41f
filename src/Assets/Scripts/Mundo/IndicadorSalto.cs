using UnityEngine;

public class IndicadorSalto : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// MonedaAzul calls this when a human picks up the coin beside it.
    /// </summary>
    public void ocultar() {
        gameObject.SetActive(false);
    }
}
