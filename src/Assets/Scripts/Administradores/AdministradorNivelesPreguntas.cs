using UnityEngine;
using System.Collections.Generic;

/// <summary>Entrega los niveles de dificultad de las preguntas de cada operación. Los niveles vienen del documento
/// json asignado en el inspector; su código dice la operación y el nivel ("S-O2-001": suma de 2 operandos, nivel 1;
/// R resta, M multiplicación, D división). Si la partida trae una lista de códigos de dificultad
/// (DatosPartida.listaCodigosDificultad) se usan los de esa lista, en su orden; si no trae ninguno de una operación se
/// usan todos los de esa operación, en el orden del documento.</summary>
public class AdministradorNivelesPreguntas : MonoBehaviour {
	public TextAsset datosNivelesDificultad; //se asigna en el inspector. lista json de niveles: codigo, probabilidad y listaPropiedadesOperandos (min y max de cada operando; en la división el primero es el cociente)
	private List<EstructNivelDificultadPreguntas> listaNiveles;

	public EstructNivelDificultadPreguntas getNivelDificultad(ETipoPregunta tipoPregunta, int indice){
		List<EstructNivelDificultadPreguntas> niveles = obtenerNivelesOperacion (tipoPregunta);
		return niveles [Mathf.Clamp (indice, 0, niveles.Count - 1)];
	}

	public int getMaxIndiceNivelDificultad(ETipoPregunta tipoPregunta){
		return obtenerNivelesOperacion (tipoPregunta).Count - 1;
	}

	private List<EstructNivelDificultadPreguntas> obtenerNivelesOperacion(ETipoPregunta tipoPregunta){
		cargarNiveles ();
		string prefijo = obtenerPrefijo (tipoPregunta);
		List<EstructNivelDificultadPreguntas> niveles = new List<EstructNivelDificultadPreguntas> ();
		List<string> listaCodigos = DatosPartida.instancia.listaCodigosDificultad;
		if (listaCodigos != null) {
			for (int i = 0; i < listaCodigos.Count; i++) {
				EstructNivelDificultadPreguntas nivel = listaNiveles.Find (n => n.codigo == listaCodigos [i]);
				if (nivel != null && obtenerPrefijo (nivel.codigo) == prefijo) {
					niveles.Add (nivel);
				}
			}
		}
		if (niveles.Count == 0) {
			niveles = listaNiveles.FindAll (n => obtenerPrefijo (n.codigo) == prefijo);
		}
		return niveles;
	}

	private string obtenerPrefijo(ETipoPregunta tipoPregunta){
		switch (tipoPregunta) {
		case ETipoPregunta.resta:
			return "R";
		case ETipoPregunta.multiplicacion:
			return "M";
		case ETipoPregunta.division:
			return "D";
		default:
			return "S";
		}
	}

	private string obtenerPrefijo(string codigo){
		return codigo.Split ('-') [0];
	}

	private void cargarNiveles(){
		if (listaNiveles != null) {
			return;
		}
		listaNiveles = new List<EstructNivelDificultadPreguntas> ();
		List<object> listaJson = MiniJSON.Json.Deserialize (datosNivelesDificultad.text) as List<object>;
		for (int i = 0; i < listaJson.Count; i++) {
			Dictionary<string,object> nivelJson = listaJson [i] as Dictionary<string,object>;
			EstructNivelDificultadPreguntas nivel = new EstructNivelDificultadPreguntas ();
			nivel.codigo = nivelJson ["codigo"].ToString ();
			nivel.probabilidad = System.Convert.ToInt32 (nivelJson ["probabilidad"]);
			nivel.listaPropiedadesOperandos = new List<EstructPropiedadesOperando> ();
			List<object> operandosJson = nivelJson ["listaPropiedadesOperandos"] as List<object>;
			for (int j = 0; j < operandosJson.Count; j++) {
				Dictionary<string,object> operandoJson = operandosJson [j] as Dictionary<string,object>;
				EstructPropiedadesOperando operando = new EstructPropiedadesOperando ();
				operando.min = System.Convert.ToInt32 (operandoJson ["min"]);
				operando.max = System.Convert.ToInt32 (operandoJson ["max"]);
				nivel.listaPropiedadesOperandos.Add (operando);
			}
			listaNiveles.Add (nivel);
		}
	}
}
