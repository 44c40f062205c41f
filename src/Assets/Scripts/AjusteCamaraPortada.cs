/*
 * Sets this object's z position once at start from the screen's width-to-height ratio: the wider
 * the screen, the nearer z is to zero, from -7 above 2.8 down to -12 at 1.5 or below.
 */
using UnityEngine;

public class AjusteCamaraPortada : MonoBehaviour {

	void Start () 
	{
		int width = Screen.width; 
		int height = Screen.height;

		// Multiplying by 1.0f forces float division; for example, 1920x1080 gives 1.78 and falls
		// in the -10 branch.
		float relacionAspecto = (width / (height * 1.0f));

		if (relacionAspecto > 2.8f)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, -7f);
		}
		else if(relacionAspecto > 2.34f)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, -8f);
		}
		else if(relacionAspecto > 1.5f)
		{
			//16:9
			transform.position = new Vector3(transform.position.x, transform.position.y, -10f);
		}
		else
		{
			//3:2
			transform.position = new Vector3(transform.position.x, transform.position.y, -12f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
