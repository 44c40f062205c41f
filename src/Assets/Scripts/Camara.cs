/*
 * Moves the camera smoothly toward a target's position and rotation. Start places it at the
 * scene's initial camera position, if there is one, and sets the follow speed to smoothInicial.
 * Three seconds later a coroutine allows the speed to ramp up. Each frame, Update raises the speed
 * by 0.05 per second until it reaches smoothFinal, then lerps position and angles by deltaTime ×
 * smooth.
 */
using System.Collections;
using UnityEngine;

public class Camara : MonoBehaviour {

    public Transform objetivo;
    public float smoothInicial = 1.0f;
    public float smoothFinal = 5.0f;

    private float smooth = 5.0f;
    public bool siguienteObjeto = true;

    private bool ajustandoSmooth;

    private AdministradorBusquedas administradorBusquedas;

    private void Start () {
        administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();

        GameObject posicionInicialCamara = administradorBusquedas.getPosicionInicialCamara();
        if (posicionInicialCamara != null) {
            gameObject.transform.position = new Vector3(
                posicionInicialCamara.transform.position.x,
                posicionInicialCamara.transform.position.y,
                posicionInicialCamara.transform.position.z
                );
        }

        smooth = smoothInicial;
        StartCoroutine(ajustarSmooth());
    }

    private void Update () {
        if (siguienteObjeto) {
            if (ajustandoSmooth) {
                // At 0.05 per second, going from the default 1 to 5 takes 80 seconds.
                smooth += 0.05f * Time.deltaTime;
                if (smooth > smoothFinal) {
                    smooth = smoothFinal;
                    ajustandoSmooth = false;
                }
            }

			// The factor is deltaTime × smooth; at 60 fps with smooth 1, each frame covers about
			// 1.7% of the remaining distance.
			float posX = Mathf.Lerp(transform.position.x, objetivo.position.x, Time.deltaTime * smooth);
			float posY = Mathf.Lerp(transform.position.y, objetivo.position.y, Time.deltaTime * smooth);
			float posZ = Mathf.Lerp(transform.position.z, objetivo.position.z, Time.deltaTime * smooth);

            transform.position = new Vector3(
				posX,
				posY,
				posZ);
			
			// LerpAngle takes the shorter way around, so moving from 350° toward 10° passes
			// through 0° instead of turning back through 180°.
			float rotX = Mathf.LerpAngle(transform.rotation.eulerAngles.x, objetivo.rotation.eulerAngles.x, Time.deltaTime * smooth);
			float rotY = Mathf.LerpAngle(transform.rotation.eulerAngles.y, objetivo.rotation.eulerAngles.y, Time.deltaTime * smooth);
			float rotZ = Mathf.LerpAngle(transform.rotation.eulerAngles.z, objetivo.rotation.eulerAngles.z, Time.deltaTime * smooth);
			
            transform.eulerAngles = new Vector3(
                rotX,
                rotY,
                rotZ);
        }
    }

	void FixedUpdate() {
		if (siguienteObjeto) {
			
			float posX = Mathf.Lerp(transform.position.x, objetivo.position.x, Time.fixedDeltaTime * smooth);
			float posY = Mathf.Lerp(transform.position.y, objetivo.position.y, Time.fixedDeltaTime * smooth);
			float posZ = Mathf.Lerp(transform.position.z, objetivo.position.z, Time.fixedDeltaTime * smooth);

		}
	}

    private IEnumerator ajustarSmooth() {
        // Waits 3 seconds after Start before Update may begin raising smooth.
        yield return new WaitForSeconds(3);
        ajustandoSmooth = true;
    }
}
