/*
 * Shows the screen size and a per-frame FPS estimate, 1 divided by the last frame's duration and
 * rounded, on whichever Text or GUIText component shares this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIFPS : MonoBehaviour {
	float fps;
	float tiempo;

	void Start () {}

	void Update () {

		tiempo = Time.deltaTime;
		fps = Mathf.Round (1f/tiempo);

		if (this.GetComponent<Text> () != null) {
			this.GetComponent<Text> ().text = "Screen: W:" + Screen.width + " H:" + Screen.height 
				+ " Frames Per Second: "+fps;
		}

		if (this.GetComponent<GUIText> () != null) {
			this.GetComponent<GUIText> ().text = "Screen: W:" + Screen.width + " H:" + Screen.height 
				+ " R:  " +  
				" Frames Per Second: "+fps;
		}
	}
}
