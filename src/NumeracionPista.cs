using UnityEngine;

/// <summary>
/// Runs in edit mode. Ticking realizarNumeracion renames children once by hierarchy order; the
/// third child becomes "prefix-003".
/// </summary>
[ExecuteInEditMode]
public class NumeracionPista : MonoBehaviour {

    public bool realizarNumeracion = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (realizarNumeracion) {
            numerar();
        }
	}

    private void numerar() {
        //ordenar el orden de los puntos, según la numeración del prefab
        string[] partes = null;
        for (int i = 0; i < transform.childCount; i++) {
            partes = transform.GetChild(i).name.Split('-');
            transform.GetChild(i).name = partes[0]+"-"+(i+1).ToString("000");
        }
        realizarNumeracion = false;
    }
}
