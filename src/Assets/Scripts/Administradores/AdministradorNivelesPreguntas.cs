using UnityEngine;
// PENDIENTE (issue 4): esqueleto
public class AdministradorNivelesPreguntas : MonoBehaviour {
	public EstructNivelDificultadPreguntas getNivelDificultad(ETipoPregunta tipoPregunta, int indice){ return null; }
	public int getMaxIndiceNivelDificultad(ETipoPregunta tipoPregunta){ return 0; }
}
