using UnityEngine;
// PENDIENTE (issue 4): esqueleto
public class CreadorRuta : MonoBehaviour {
	public void crearRuta(){ }
}
