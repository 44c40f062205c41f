/*
 * Gives scene scripts access to managers and scene objects through public fields and one getter
 * per field. Each getter returns the stored reference as is, null if unassigned. The player and
 * game-over arrays have four slots, which InterfazJuego.construir fills.
 */
using UnityEngine;

/// <summary>Entrega a los scripts de la escena los administradores y objetos que se asignan en el inspector.</summary>
public class AdministradorBusquedas : MonoBehaviour {
	//administradores
	public GameObject administradorDatos;
	public GameObject administradorDatosOnline;
	public GameObject administradorSonidos;
	public GameObject administradorUI;
	public GameObject administradorNiveles;
	public GameObject administradorNivelesPreguntas;
	public GameObject administradorExplosiones;
	public GameObject administradorBanderas;
	//interfaz
	public GameObject guiTitulo;
	public GameObject panelDialogo;
	/// <summary>
	/// Fixed at four slots, one per player, indexed 0–3. The numbered getters below map player 1 to
	/// index 0.
	/// </summary>
	public GameObject[] panelesJugador = new GameObject[4];
	public GameObject[] panelesGameOver = new GameObject[4];
	//partida
	public GameObject juego;
	public GameObject musica;
	public GameObject confetti;
	public GameObject grupoJugadorH1;
	public GameObject jugadoresPC;
	public GameObject estilosJugadores;
	public GameObject posicionInicialCamara;
	//pista
	public GameObject ruta;
	public GameObject creadorRuta;
	public GameObject rotulos;
	public GameObject contenedorObstaculos;
	public GameObject prefabsSegmentos;
	public GameObject prefabsObjetos;
	public GameObject prefabsMaterialesPlataformas;

	/// <summary>
	/// No getter searches the scene; each returns whatever was assigned in the inspector or by
	/// code.
	/// </summary>
	public GameObject getAdministradorDatos(){ return administradorDatos; }
	public GameObject getAdministradorDatosOnline(){ return administradorDatosOnline; }
	public GameObject getAdministradorSonidos(){ return administradorSonidos; }
	public GameObject getAdministradorUI(){ return administradorUI; }
	public GameObject getAdministradorNiveles(){ return administradorNiveles; }
	public GameObject getAdministradorNivelesPreguntas(){ return administradorNivelesPreguntas; }
	public GameObject getAdministradorExplosiones(){ return administradorExplosiones; }
	public GameObject getAdministradorBanderas(){ return administradorBanderas; }
	public GameObject getGuiTitulo(){ return guiTitulo; }
	public GameObject getPanelDialogo(){ return panelDialogo; }
	/// <summary>
	/// Indices are fixed, so if the array is reassigned with fewer than four elements, the higher
	/// getters throw IndexOutOfRangeException.
	/// </summary>
	public GameObject getPanelJugador1(){ return panelesJugador[0]; }
	public GameObject getPanelJugador2(){ return panelesJugador[1]; }
	public GameObject getPanelJugador3(){ return panelesJugador[2]; }
	public GameObject getPanelJugador4(){ return panelesJugador[3]; }
	public GameObject getPanelGameOver1(){ return panelesGameOver[0]; }
	public GameObject getPanelGameOver2(){ return panelesGameOver[1]; }
	public GameObject getPanelGameOver3(){ return panelesGameOver[2]; }
	public GameObject getPanelGameOver4(){ return panelesGameOver[3]; }
	public GameObject getJuego(){ return juego; }
	public GameObject getMusica(){ return musica; }
	public GameObject getConfetti(){ return confetti; }
	public GameObject getGrupoJugadorH1(){ return grupoJugadorH1; }
	public GameObject getJugadoresPC(){ return jugadoresPC; }
	public GameObject getEstilosJugadores(){ return estilosJugadores; }
	public GameObject getPosicionInicialCamara(){ return posicionInicialCamara; }
	public GameObject getRuta(){ return ruta; }
	public GameObject getCreadorRuta(){ return creadorRuta; }
	public GameObject getRotulos(){ return rotulos; }
	public GameObject getContenedorObstaculos(){ return contenedorObstaculos; }
	public GameObject getPrefabsSegmentos(){ return prefabsSegmentos; }
	public GameObject getPrefabsObjetos(){ return prefabsObjetos; }
	public GameObject getPrefabsMaterialesPlataformas(){ return prefabsMaterialesPlataformas; }
}
