/*
 * Plays short sound effects through one AudioSource on the same object and hands out other clips
 * to callers. Each play method calls PlayOneShot with one clip, so several effects can overlap on
 * that source without cutting each other off. The get methods only return a clip and leave where
 * and how it plays to the caller. setAudioOn and setAudioOff mute or restore everything played
 * through this source by changing its volume, and they record the choice in a flag that callers
 * can read.
 */
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource when this script is added to an object, so the GetComponent calls in
/// every play method find one.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AdministradorSonidos : MonoBehaviour {
	public AudioClip sonidoGUIBtn;
	public AudioClip sonidoGUIBtn2;
	public AudioClip sonidoRespuestaCorrecta;
	public AudioClip sonidoRespuestaIncorrecta;
	public AudioClip sonidoBloqueLivianoDestruccion1;
	public AudioClip sonidoBloqueLivianoDestruccion2;
	public AudioClip sonidoColision;
	public AudioClip sonidoSwitch;
	public AudioClip sonidoFuego;
	public AudioClip sonidoAgua;
	public AudioClip sonidoElectricidad;
	public AudioClip sonidoCorrienteAgua;
	public AudioClip sonidoViento;
	public AudioClip sonidoFuegoArtificialLanzamiento;
	public AudioClip sonidoFuegoArtificialExplosion;
	public AudioClip sonidoDadoGirando;
	public AudioClip sonidoJugadorSaltar;
	public AudioClip sonidoJugadorCambiarCarril;
	public AudioClip sonidoJugadorFuego;
	public AudioClip sonidoMoneda;
	public AudioClip sonidoMonedaAzul;
	public AudioClip sonidoTurboPad;
	public AudioClip sonidoColisionObstaculo;
	public AudioClip sonidoObjetoOculto;
	public AudioClip sonidoHongo;
	public AudioClip sonidoDialogo;
	public AudioClip sonidoCelebracion;
	public AudioClip sonidoCuentaRegresiva;
	public AudioClip sonidoMonedasAzulesCompletadas;
	/// <summary>
	/// Starts true and changes only through setAudioOn and setAudioOff. It is not read back from
	/// the AudioSource, so setting the source volume elsewhere leaves the flag out of step.
	/// </summary>
	private bool sonidoActivado = true;
	void Start () {	
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The AudioSource is looked up again on each call rather than stored in a field.
	/// </summary>
	public void playSonidoGUIBtn(){
		GetComponent<AudioSource>().PlayOneShot(sonidoGUIBtn);
	}
	public void playSonidoGUIBtn2(){
		GetComponent<AudioSource>().PlayOneShot(sonidoGUIBtn2);
	}
	public void playSonidoRespuestaCorrecta(){
		GetComponent<AudioSource>().PlayOneShot(sonidoRespuestaCorrecta);
	}
	public void playSonidoRespuestaIncorrecta(){
		GetComponent<AudioSource>().PlayOneShot(sonidoRespuestaIncorrecta);
	}
	/// <summary>
	/// Plays the second destruction clip.
	/// </summary>
	public void playSonidoBloqueLivianoDestruccion(){
		GetComponent<AudioSource>().PlayOneShot(sonidoBloqueLivianoDestruccion2);
	}
	public void playSonidoSwitch(){
		GetComponent<AudioSource>().PlayOneShot(sonidoSwitch);
	}
	public void playSonidoMoneda(){
		GetComponent<AudioSource>().PlayOneShot(sonidoMoneda);
	}
	public void playSonidoMonedaAzul(){
		GetComponent<AudioSource>().PlayOneShot(sonidoMonedaAzul);
	}
	public void playSonidoTurboPad(){
		GetComponent<AudioSource>().PlayOneShot(sonidoTurboPad);
	}
	public void playSonidoColisionObstaculo(){
		GetComponent<AudioSource>().PlayOneShot(sonidoColisionObstaculo);
	}
	public void playSonidoObjetoOculto(){
		GetComponent<AudioSource>().PlayOneShot(sonidoObjetoOculto);
	}
	public void playSonidoFuegoArtificialLanzamiento(){
		GetComponent<AudioSource>().PlayOneShot(sonidoFuegoArtificialLanzamiento);
	}
	public void playSonidoFuegoArtificialExplosion(){
		GetComponent<AudioSource>().PlayOneShot(sonidoFuegoArtificialExplosion);
	}
	public void playSonidoDialogo(){
		GetComponent<AudioSource>().PlayOneShot(sonidoDialogo);
	}
	public void playSonidoMonedasAzulesCompletadas(){
		GetComponent<AudioSource>().PlayOneShot(sonidoMonedasAzulesCompletadas);
	}
	public void playSonidoCelebracion(){
		GetComponent<AudioSource>().PlayOneShot(sonidoCelebracion);
	}
	public void playSonidoCuentaRegresiva(){
		GetComponent<AudioSource>().PlayOneShot(sonidoCuentaRegresiva);
	}
	/// <summary>
	/// Clips returned here do not pass through this object's AudioSource, so setAudioOff does not
	/// silence them; callers can check getSonidoActivado instead.
	/// </summary>
	public AudioClip getSonidoElectricidad(){
		return sonidoElectricidad;
	}
	public AudioClip getSonidoFuego(){
		return sonidoFuego;
	}
	public AudioClip getSonidoCorrienteAgua(){
		return sonidoCorrienteAgua;	
	}
	public AudioClip getSonidoViento(){
		return sonidoViento;	
	}
	public AudioClip getSonidoJugadorSaltar(){
		return sonidoJugadorSaltar;
	}
	public void playSonidoJugadorSaltar(){
		GetComponent<AudioSource>().PlayOneShot(sonidoJugadorSaltar);
	}
	public void playSonidoJugadorCambiarCarril(){
		GetComponent<AudioSource>().PlayOneShot(sonidoJugadorCambiarCarril);
	}
	public AudioClip getSonidoJugadorFuego(){
		return sonidoJugadorFuego;
	}
	/// <summary>
	/// One-shots are scaled by the source volume, so 1 plays them at full clip level, while the 0
	/// set below silences them even as they keep playing.
	/// </summary>
	public void setAudioOn(){
		GetComponent<AudioSource>().volume = 1.0f;
		sonidoActivado = true;
	}
	public void setAudioOff(){
		GetComponent<AudioSource>().volume = 0.0f;
		sonidoActivado = false;
	}
	public bool getSonidoActivado(){
		return sonidoActivado;
	}
}
