/*
 * Holds the per-path level lists that the level selection screen reads, in the fixed order sum,
 * subtraction, multiplication, division and mix, so list index equals path index. The lists are
 * built lazily by a guarded inicializar, which every getter calls first, so callers get data even
 * if they run before this object's Start. Each level gets a code from a path prefix and its
 * one-based number, starts disabled, and has dificultadSuperada set to -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class Progresion : MonoBehaviour {

	public int nivelesSuma;
	public int nivelesResta;
	public int nivelesMultiplicacion;
	public int nivelesDivision;
	public int nivelesMix;
	private List<EstructProgresionPista> listaProgresionPistas;

	private bool inicializado;

	// Use this for initialization
	void Start () {
		inicializar();
	}

	void inicializar(){
		if (!inicializado){
			listaProgresionPistas = new List<EstructProgresionPista>();

			//Primero creamos las listas de niveles de cada operacion por separado
			EstructProgresionPista progresionSuma = new EstructProgresionPista();
			EstructProgresionPista progresionResta = new EstructProgresionPista();
			EstructProgresionPista progresionMultiplicacion = new EstructProgresionPista();
			EstructProgresionPista progresionDivision = new EstructProgresionPista();
			EstructProgresionPista progresionMix = new EstructProgresionPista();

			progresionSuma.listaNiveles = crearNivelesOperacion(nivelesSuma, "S");
			progresionResta.listaNiveles = crearNivelesOperacion(nivelesResta, "R");
			progresionMultiplicacion.listaNiveles = crearNivelesOperacion(nivelesMultiplicacion, "M");
			progresionDivision.listaNiveles = crearNivelesOperacion(nivelesDivision, "D");
			progresionMix.listaNiveles = crearNivelesOperacion(nivelesMix, "Mix");

			listaProgresionPistas.Add(progresionSuma);
			listaProgresionPistas.Add(progresionResta);
			listaProgresionPistas.Add(progresionMultiplicacion);
			listaProgresionPistas.Add(progresionDivision);
			listaProgresionPistas.Add(progresionMix);

			inicializado = true;
		}
	}

	List<EstructProgresionNivel> crearNivelesOperacion(int cantidadNiveles, string prefijo){
		List<EstructProgresionNivel> listaProgresionNiveles = new List<EstructProgresionNivel>();
		for (int i = 0; i < cantidadNiveles; i++){
			EstructProgresionNivel datosNivel = new EstructProgresionNivel();
			// The number is padded to three digits; the fourth subtraction level gets "R-004", and
			// counts above 999 simply produce longer numbers.
			datosNivel.codigo = prefijo + "-" + (i+1).ToString("000");
			datosNivel.habilitado = false;
			datosNivel.dificultadSuperada = -1;

			listaProgresionNiveles.Add(datosNivel);
		}
		return listaProgresionNiveles;
	}

	// Update is called once per frame
	void Update () {
		
	}


	public string obtenerCodigoNivel(int indicePista, int indiceDesafio){
		inicializar();
		string codigo = listaProgresionPistas[indicePista].listaNiveles[indiceDesafio].codigo;
		return codigo;
	}


	/// <summary>
	/// Returns the list object itself, so any changes callers make to it are seen by every other
	/// reader.
	/// </summary>
	public List<EstructProgresionPista> getListaProgresionPistas(){
		inicializar();
		return listaProgresionPistas;
	}
}
