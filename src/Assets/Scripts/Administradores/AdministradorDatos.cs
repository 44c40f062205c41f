using UnityEngine;
using System.Collections.Generic;

/// <summary>Guarda y lee en el dispositivo el perfil del jugador, los niveles superados, los eventos jugados y el
/// modo infinito, por medio de OperacionesDatos.</summary>
public class AdministradorDatos : MonoBehaviour {
	public static AdministradorDatos instancia = null;

	void Awake(){
		instancia = this;
		//la primera vez se crea la identificación de la instalación
		EstructDatosApp datos = getDatos ();
		if (datos.idInstalacionDispositivo == string.Empty) {
			datos.idInstalacionDispositivo = SystemInfo.deviceUniqueIdentifier;
			datos.idPublico = System.Guid.NewGuid ().ToString ("N").Substring (0, 8).ToUpper ();
			setDatos (datos);
		}
	}

	public EstructDatosApp getDatos(){
		return OperacionesDatos.getDatos ();
	}

	public void setDatos(EstructDatosApp datos){
		OperacionesDatos.setDatos (datos);
	}

	public List<EstructNivelProgresivoGuardado> getDatosNiveles(){
		return OperacionesDatos.getDatosProgresionNiveles ();
	}

	public float getDatosModoInfinito(){
		return OperacionesDatos.getDatosModoInfinitoGuardado ();
	}

	public float obtenerPuntuacionNivel(string codigoNivel){
		foreach (EstructNivelProgresivoGuardado nivel in getDatosNiveles ()) {
			if (nivel.codigo == codigoNivel) {
				return nivel.puntuacion;
			}
		}
		return 0f;
	}

	public float obtenerPuntuacionEvento(string codigoEvento){
		foreach (EstructEventoGuardado evento in OperacionesDatos.getDatosEventosGuardados ()) {
			if (evento.codigo == codigoEvento) {
				return evento.puntuacion;
			}
		}
		return 0f;
	}

	/// <summary>Guarda el nivel ganado; si ya estaba, se queda con la mayor dificultad y la mejor puntuación.</summary>
	public void guardarNivelSuperado(EstructNivelProgresivoGuardado nivelSuperado){
		List<EstructNivelProgresivoGuardado> lista = getDatosNiveles ();
		EstructNivelProgresivoGuardado guardado = lista.Find (n => n.codigo == nivelSuperado.codigo);
		if (guardado == null) {
			lista.Add (nivelSuperado);
		} else {
			guardado.dificultad = Mathf.Max (guardado.dificultad, nivelSuperado.dificultad);
			guardado.puntuacion = mejorPuntuacion (guardado.puntuacion, nivelSuperado.puntuacion);
		}
		OperacionesDatos.setDatosProgresionNiveles (lista);
	}

	/// <summary>Guarda el evento ganado con la mejor puntuación.</summary>
	public void guardarEventoSuperado(EstructEventoGuardado eventoSuperado){
		List<EstructEventoGuardado> lista = OperacionesDatos.getDatosEventosGuardados ();
		EstructEventoGuardado guardado = lista.Find (e => e.codigo == eventoSuperado.codigo);
		if (guardado == null) {
			lista.Add (eventoSuperado);
		} else {
			guardado.puntuacion = mejorPuntuacion (guardado.puntuacion, eventoSuperado.puntuacion);
		}
		OperacionesDatos.setDatosEventosJugados (lista);
	}

	public void guardarModoInfinitoSuperado(float puntuacion){
		if (puntuacion > getDatosModoInfinito ()) {
			OperacionesDatos.setDatosModoInfinitoJugado (puntuacion);
		}
	}

	//en carrera la puntuación es el tiempo (menor es mejor); en time attack son puntos (mayor es mejor)
	private float mejorPuntuacion(float anterior, float nueva){
		if (anterior <= 0) {
			return nueva;
		}
		if (DatosPartida.instancia.modoJuego == EModoJuego.carrera) {
			return Mathf.Min (anterior, nueva);
		}
		return Mathf.Max (anterior, nueva);
	}
}
