using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds one player's arithmetic questions and answer options, scores the replies, and raises the
/// difficulty over time.
/// </summary>
public class PreguntaNumerica : MonoBehaviour
{
	// Inicio las variables de objetos publicos
	public ETipoPregunta tipoPregunta;
	public List<Color> listaColorTipoPregunta;
	public GameObject competidor;
	//Fin las variables de objetos publicos

	//Inicio las variables de objetos privados
	private int numeroJugador;
	private Juego juego;
	private ConfiguracionPartida configuracionPartida;
	private int maxOperando1 = 9;
	private int maxOperando2 = 9;
	private string operacion;
	private List<int> listaOperandos;
	private List<int> listaOperandosAnterior;
	private int respuesta;
	protected int operando1Anterior;
	protected int operando2Anterior;
	private int indiceRespuestaCorrecta;
	private int respuestasContestadas;
	private int respuestasCorrectas;
	private int respuestasIncorrectas;
	private List<int> listaDetalleRespuestasCorrectas;
	//asociado a otros objetos de la escena
	private AdministradorBusquedas administradorBusquedas;
	private AdministradorSonidos administradorSonidos;
	private AdministradorUI administradorUI;
	private AdministradorNivelesPreguntas administradorNivelesPreguntas;
	//asociado a otros objetos de la escena
	private MovimientoRuta movimientoRuta;
	private ControlTiempoRegresivo controlTiempoRegresivo;
	private List<int> listaRespuestas;
	private List<ETipoPregunta> listaTipoPregunta;
	private bool primeraPreguntaGenerada;
	private int indiceNivelDificultad;
	private float segundosIncrementoDificultad = 5f;
	//Fin las variables de objetos privados
	public bool generarPreguntas;
	//Variables para calcular la dificultad
	private bool incrementarDificultadSegunTiempo;
	public TextMesh textMesh;
	private EstructNivelDificultadPreguntas nivelDificultad;
	// Use this for initialization
	void Start ()
	{

		//Inicio que busca los objetos a invocar
		administradorBusquedas = GameObject.Find("AdministradorBusquedas").GetComponent<AdministradorBusquedas>();
		administradorSonidos = administradorBusquedas.getAdministradorSonidos ().GetComponent<AdministradorSonidos> ();
		administradorUI = administradorBusquedas.getAdministradorUI ().GetComponent<AdministradorUI> ();
		administradorNivelesPreguntas = administradorBusquedas.getAdministradorNivelesPreguntas ().
			GetComponent<AdministradorNivelesPreguntas> ();
		juego = administradorBusquedas.getJuego ().GetComponent<Juego> ();
		configuracionPartida = administradorBusquedas.getJuego ().GetComponent<ConfiguracionPartida> ();
		listaTipoPregunta = configuracionPartida.getListaTipoPregunta ();
		incrementarDificultadSegunTiempo = DatosPartida.instancia.incrementarDificultadSegunTiempo;
		segundosIncrementoDificultad = DatosPartida.instancia.segundosIncrementoDificultad;
		//Fin que busca los objetos a invocar
		movimientoRuta = competidor.GetComponent<MovimientoRuta> ();
		controlTiempoRegresivo = gameObject.transform.parent.GetComponentInChildren<ControlTiempoRegresivo> ();
		//se crea la lista de operandos
		listaOperandos = new List<int>();
		listaOperandosAnterior = new List<int> ();
		listaRespuestas = new List<int> ();
		// There is one slot per option, so generarPregunta can write each answer by its index.
		for (int i = 0; i < AdministradorUI.totalOpciones; i++) 
		{
			listaRespuestas.Add (0);
		}
		// Four counters are indexed by (int)tipoPregunta, so each question type must cast to 0..3.
		listaDetalleRespuestasCorrectas = new List<int> (new int[4]);
		//se inicializa el generador de preguntas
		generarPreguntas = true;
		// The parent's name must contain a dash followed by an integer. For example, "Jugador-2"
		// gives 2. Any other form makes int.Parse or the index throw.
		numeroJugador = int.Parse(gameObject.transform.parent.gameObject.name.Split (new char[]{ '-' }) [1]); // se obtiene el número del jugador
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The flag is set only when this player is active, so an inactive player checks again on
		// every frame.
		if (juego.getEstado () == EstadoJuego.Activo && primeraPreguntaGenerada == false) 
		{
			generarPrimeraPregunta ();
		}
	}

	/// <summary>
	/// The allowed types are narrowed to one, the level drops by one with a floor of 0, and a new
	/// question is asked at once.
	/// </summary>
	public void cambiarConfiguracionPreguntas(ETipoPregunta tipoPregunta)
	{
		listaTipoPregunta = new List<ETipoPregunta> ();
		listaTipoPregunta.Add (tipoPregunta);
		//se baja 1 nivel de dificultad y se vuelve a generar la pregunta
		indiceNivelDificultad--;
		if (indiceNivelDificultad < 0) {
			indiceNivelDificultad = 0;
		}
		generarPregunta ();
	}

	/// <summary>
	/// Metodo para generar la primera pregunta, que internamente llama a la rutina
	/// que incrementa la dificultad basada en el tiempo de juego
	/// </summary>
	public void generarPrimeraPregunta()
	{		
		if (configuracionPartida.verificarJugadorActivo (numeroJugador) == true) //si este jugador está activo se generan preguntas
		{
			generarPregunta ();
			primeraPreguntaGenerada = true;
			if (incrementarDificultadSegunTiempo == true) {
				StartCoroutine (incrementarDificultadPeriodicamente ());
			}					
		}
	}

	/// <summary>
	/// Método para generar una pregunta nueva
	/// </summary>
	public void generarPregunta()
	{
		// The type is drawn before the state check, so it changes even when no question is
		// produced.
		tipoPregunta = listaTipoPregunta [Random.Range(0,listaTipoPregunta.Count)];
		if (juego.getEstado () == EstadoJuego.Activo && juego.verificarJugadorTermino (numeroJugador) == false) //solo se generan preguntas cuando está el juego activo y cuando el jugador no terminó
		{
			//se obtiene el nivel de dificultad y se intenta con este
			nivelDificultad = administradorNivelesPreguntas.getNivelDificultad (tipoPregunta, indiceNivelDificultad);
			//se genera un valor aleatorio para calcular la probabilidad que obtengamos este nivel de dificultad o uno más facil
			int numAleatorio= Random.Range (0, 100);
			// A roll of 0..99 keeps the level when it is at most probabilidad. For example, a
			// probabilidad of 70 keeps it 71% of the time.
			if (numAleatorio > nivelDificultad.probabilidad) {
				//se baja el nivel de dificultad aleatoriamente, y el máximo beneficio de este condicional es que
				// nivelDificultad no supere el maximo valor posible por tipo de pregunta y el mínimo valor es 0
				int maxIndiceNivelDificultad = Mathf.Clamp (indiceNivelDificultad, 0, administradorNivelesPreguntas.getMaxIndiceNivelDificultad (tipoPregunta));
				// The integer Random.Range excludes its maximum, so this picks a strictly lower
				// level. When the maximum is 0 it returns 0.
				int indiceInferior = Random.Range (0,maxIndiceNivelDificultad) ;
				nivelDificultad = administradorNivelesPreguntas.getNivelDificultad (tipoPregunta, indiceInferior);
			}
			// Operands must be built first, because the correct answer is computed by parsing the
			// operacion text.
			generarOperandos();
			mostrarOperacion ();
			//se genera la respuesta correcta
			int respuestaCorrecta = generarRespuestaCorrecta(tipoPregunta);
			int respuestaIncorrecta = 0;
			// The correct answer goes into a random slot. The others are filled in index order,
			// since seRepite compares only with earlier slots.
			indiceRespuestaCorrecta = Random.Range (0, AdministradorUI.totalOpciones);
			//se asignan las opciones de respuesta
			for (int i = 0; i < AdministradorUI.totalOpciones; i++) 
			{
				if (i == indiceRespuestaCorrecta) {
					listaRespuestas[i] = respuestaCorrecta;
				} else {
					respuestaIncorrecta = generarRespuestaIncorrecta (tipoPregunta, respuestaCorrecta, i);
					listaRespuestas [i] = respuestaIncorrecta;
				}
			}
			administradorUI.asignarOpciones (listaRespuestas, numeroJugador);
		} //fin if
	}

	/// <summary>
	/// Método para generar una respuesta correcta según el tipo de operacion
	/// </summary>
	/// <returns>The respuesta.</returns>
	/// <param name="tipoPregunta">Tipo pregunta.</param>
	private int generarRespuestaCorrecta(ETipoPregunta tipoPregunta)
	{
		// Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to even.
		// Division operands are built as exact multiples, so a two-operand quotient is whole.
		decimal respuestaCorrecta = InfixExpressionCalculator.EvaluateInfix (operacion);
		return System.Convert.ToInt32 (respuestaCorrecta);
	}

	private int generarRespuestaIncorrecta(ETipoPregunta tipoPregunta, int respuestaCorrecta, int indice)
	{
		int respuestaIncorrecta = 0;
		int numMin = 0;
		switch (tipoPregunta) 
		{
		case ETipoPregunta.suma:
			// Sum distractors are the correct answer plus an offset of -9..8. The loop repeats
			// until the value differs from the correct answer, is unused, and is not negative.
			do {
				numMin = -9;
				//se verifica que al sumar el numMin no baje de cero
				if (respuestaCorrecta - numMin < 0) {
					numMin = -1 * respuestaCorrecta;
				} //se obtiene el valor a sumar numMin y se suma a la respuestaCorrecta
				respuestaIncorrecta = respuestaCorrecta + Random.Range (numMin, 9); 
				if (respuestaIncorrecta == respuestaCorrecta || seRepite (respuestaIncorrecta, indice)) {
					// Bumping by one often saves a redraw, but the loop condition still rejects
					// the bumped value if it collides.
					respuestaIncorrecta++; //se realiza para evitar el caso en el que respuestaIncorrecta sea cero, es decir sea igual respuestaCorrecta
				}
			} while(respuestaCorrecta == respuestaIncorrecta ||seRepite (respuestaIncorrecta, indice) ||
				respuestaIncorrecta < 0); //&& se verifica que la respuestaIncorrecta no repita un valor anterior
			break;
		case ETipoPregunta.resta:
			do {
				numMin = -9;
				// Subtraction is the only case whose loop accepts negative distractors.
				respuestaIncorrecta = respuestaCorrecta + Random.Range (numMin, 9); //se obtiene el valor a restar y se suma a la respuestaCorrecta
				if (respuestaIncorrecta == respuestaCorrecta || seRepite (respuestaIncorrecta, indice)) {
					respuestaIncorrecta++; //se realiza para evitar el caso en el que respuestaIncorrecta sea cero, es decir sea igual respuestaCorrecta
				}
			} while(respuestaCorrecta == respuestaIncorrecta ||seRepite (respuestaIncorrecta, indice)); //&& se verifica que la respuestaIncorrecta no repita un valor anterior
			break;
		case ETipoPregunta.multiplicacion:
			//se verifica si el primer operando es menor o igual a 10 y la respuesta menor a 70, si lo es se restan entre -9 y 9,
			//de lo contrario se restan entre -9 y 9 o entre -2 y 2 multiplicado por 10
			do {				
				// Small products get offsets of -9..8. Larger ones get those offsets 30% of the
				// time, otherwise tens offsets of -20, -10 or +10. For example, 56 can give 36, 46
				// or 66. A zero tens offset is rejected by the loop.
				if (listaOperandos[0] <= 10 && respuestaCorrecta < 70) {
					numMin = -9;
					respuestaIncorrecta = respuestaCorrecta + Random.Range (numMin, 9); //se obtiene el valor a restar y se suma a la respuestaCorrecta
					if (respuestaIncorrecta == respuestaCorrecta || seRepite (respuestaIncorrecta, indice)) {
						respuestaIncorrecta++; //se realiza para evitar el caso en el que respuestaIncorrecta sea cero, es decir sea igual respuestaCorrecta
					}
				} else {
					float numAleatorio = Random.value;
					if (numAleatorio < 0.3f) {
						respuestaIncorrecta = respuestaCorrecta + Random.Range (-9, 9);
					} else {
						respuestaIncorrecta = respuestaCorrecta + (Random.Range (-2, 2) * 10);
					}
				}
			} while(respuestaCorrecta == respuestaIncorrecta ||seRepite (respuestaIncorrecta, indice) ||
				respuestaIncorrecta < 0); //&& se verifica que la respuestaIncorrecta no repita un valor anterior
				break;
		case ETipoPregunta.division:
			do {
				numMin = -9;
				respuestaIncorrecta = respuestaCorrecta + Random.Range (numMin, 9); //se obtiene el valor a restar y se suma a la respuestaCorrecta
				if (respuestaIncorrecta == respuestaCorrecta || seRepite (respuestaIncorrecta, indice)) {
					respuestaIncorrecta++; //se realiza para evitar el caso en el que respuestaIncorrecta sea cero, es decir sea igual respuestaCorrecta
				}
			} while(respuestaCorrecta == respuestaIncorrecta ||seRepite (respuestaIncorrecta, indice) ||
				respuestaIncorrecta < 0); //&& se verifica que la respuestaIncorrecta no repita un valor anterior
			break;
		default:
			break;
		}
		// Any type not listed in the switch returns 0.
		return respuestaIncorrecta;
	}

	private void generarOperandos()
	{
		int contador = 0;
		bool seVuelveGenerar = true;

		do 
		{
			listaOperandos.Clear ();
			for (int i = 0; i < nivelDificultad.listaPropiedadesOperandos.Count; i++) // se generan los operandos	
			{
				// Each operand is drawn from min..max inclusive, hence the +1 on the exclusive
				// upper bound.
				int valor = Random.Range (nivelDificultad.listaPropiedadesOperandos[i].min, 
					nivelDificultad.listaPropiedadesOperandos [i].max + 1);
				listaOperandos.Add (valor);
				// se realiza tratamiento específico para la división, pues esta no puede generar una división por 0
				// y debe preparar los números en operandos múltiples de los cocientes para evitar evaluaciones decimales
				if (tipoPregunta == ETipoPregunta.division && i!=0) 
				{					
					if (listaOperandos [i] == 0) {
						listaOperandos [i] = 1;
					}
					// For division the dividend is multiplied by each drawn divisor, so it can
					// exceed its own max. For example, drawing 7 then 3 gives "21 / 3".
					listaOperandos [0] = listaOperandos [0] * valor;
				}
			}
			contador++;
			//se verifica si la lista de operandos es igual a la anterior, y la dificultad es menor a tres operandos
			//se evalua si este es el caso, si la primera iteración se ajustan los operandos de acuerdo  a los límites
			//de los operandos en caso de contrario se generan de nuevo
			if (verificarSiOperandosIgualAnterior () == true) 
			{
				seVuelveGenerar = true;
				if (tipoPregunta != ETipoPregunta.division) 
				{
					for (int i = 0; i < nivelDificultad.listaPropiedadesOperandos.Count; i++) {
						//se ajustan los valores
						if (listaOperandos [i] + 1 <= nivelDificultad.listaPropiedadesOperandos [i].max) {
							listaOperandos [i] = listaOperandos [i] + 1;
						} else if (listaOperandos [i] - 1 >= nivelDificultad.listaPropiedadesOperandos [i].min) {
							listaOperandos [i] = listaOperandos [i] - 1;
						}
					}
				} else //tratamiento específico para la división, pues ambos operandos se deben multiplicar para ajustar el dividendo, para evitar
				{		//que el dividendo quede fuera del rango del auxiliar
					// For division the quotient is shifted and the dividend rebuilt from the
					// divisor, which keeps it exact. For example, 21 / 3 becomes 24 / 3.
					int valor = listaOperandos [0] / listaOperandos [1];
					if (valor + 1 <= nivelDificultad.listaPropiedadesOperandos [0].max) {
						listaOperandos [0] = (valor + 1) * listaOperandos [1];
					} else if (valor - 1 >= nivelDificultad.listaPropiedadesOperandos [0].min) {
						listaOperandos [0] = (valor - 1) * listaOperandos [1];
					}
				}
				seVuelveGenerar = false;
			} else {
				seVuelveGenerar = false;
			}
		} while(seVuelveGenerar == true && contador<3);

		//se llena la variable listaOperandosAnterior y se genera la operación para evaluarla
		listaOperandosAnterior.Clear ();
		for (int i = 0; i < nivelDificultad.listaPropiedadesOperandos.Count; i++) 
		{			
			if (i == 0) {
				// Terms are joined with spaced operators, for example "12 - 5". The operands are
				// saved for the next comparison.
				operacion = listaOperandos [i].ToString ();
			} else {
				operacion = operacion + generarOperador () + listaOperandos [i].ToString ();
			}
			listaOperandosAnterior.Add (listaOperandos [i]);
		}
	}

	private bool verificarSiOperandosIgualAnterior()
	{
		bool retorno = true;
		// Only up to three operands are compared. Longer questions never count as repeats, and an
		// empty operand list counts as one.
		if (nivelDificultad.listaPropiedadesOperandos.Count <= 3) 
		{
			for (int i = 0; i < nivelDificultad.listaPropiedadesOperandos.Count; i++) 
			{
				if (!listaOperandosAnterior.Contains(listaOperandos [i])) {
					retorno = false;
					break;
				}
			}
		} else {
			retorno = false;
		}
		return retorno;
	}

	private string generarOperador()
	{
		// An unknown type gives an empty operator, so the terms are concatenated without one.
		string operador = string.Empty;
		switch (tipoPregunta) 
		{
		case ETipoPregunta.suma:
			operador = " + ";
			break;
		case ETipoPregunta.resta:
			operador = " - ";
			break;
		case ETipoPregunta.multiplicacion:
			operador = " * ";
			break;
		case ETipoPregunta.division:
			operador = " / ";
			break;
		default:
			break;
		}
		return operador;
	}
		
	private void mostrarOperacion()
	{		
		// listaColorTipoPregunta needs one colour per question type, indexed by its integer value.
		administradorUI.mostrarPregunta (operacion,numeroJugador,listaColorTipoPregunta[(int)tipoPregunta]); //se muestra la pregunta generada
		if (textMesh != null) 
		{
			textMesh.text = operacion;
		}
	}

	private bool seRepite(int respuesta, int indice)
	{
		bool retorno = false;
		// Only slots before indice are checked, because those are the ones already filled for this
		// question.
		for (int i = 0; i < indice; i++) 
		{
			if (listaRespuestas[i] == respuesta) 
			{
				retorno = true;
				break;
			}
		}
		return retorno;	
	}

	public void recibirRespuesta(int numBtn)
	{
		//se toma el número de botón que manda para hacer la verificación de respuesta contra la respuestaCorrecta
		//los numBtn varian 1,2,3,4, pero en las listas, las opciones varian 0,1,2,3, por lo tanto se resta 1
		int botonIndice = numBtn-1;
		// Every press is counted, even when the game is not active and the answer is ignored.
		respuestasContestadas++;
		//si se obtiene el estado del juego se recibe la respuesta, de lo contrario no genera preguntas nuevas, ni premios
		if (juego.getEstado() == EstadoJuego.Activo && generarPreguntas == true) 
		{			
			if(botonIndice == indiceRespuestaCorrecta)
			{
				respuestasCorrectas++;
				listaDetalleRespuestasCorrectas [(int)tipoPregunta] = listaDetalleRespuestasCorrectas [(int)tipoPregunta] + 1;
				administradorSonidos.playSonidoRespuestaCorrecta();
				movimientoRuta.aplicarTurbo ();
				if (controlTiempoRegresivo != null) {
					controlTiempoRegresivo.incrementarTiempoPorRespuestaCorrecta ();
				}
				administradorUI.ingresarAciertoNeurometro(numeroJugador);
				generarPregunta ();
			}
			else
			{			
				respuestasIncorrectas++;
				administradorSonidos.playSonidoRespuestaIncorrecta();
				movimientoRuta.aplicarRetraso();
				if (controlTiempoRegresivo != null) {
					controlTiempoRegresivo.decrementarTiempoPorRespuestaIncorrecta ();
				}
				registrarRespuestaIncorrecta(botonIndice);
				administradorUI.ingresarErrorNeurometro(numeroJugador);
				generarPregunta ();
			}
		}

		// The summary texts are refreshed on every press, including ignored ones.
		administradorUI.setRespuestasCorrectas (AdministradorStrings.instancia.estructLenguaje.wellDone + " " + 
			respuestasCorrectas.ToString () + " "+ AdministradorStrings.instancia.estructLenguaje.correctAnswers,
			numeroJugador);
		administradorUI.setDetalleRespuestasCorrectas (listaDetalleRespuestasCorrectas, numeroJugador);
		if (respuestasIncorrectas == 0) {
			administradorUI.setRespuestasIncorrectas(AdministradorStrings.instancia.estructLenguaje.withoutErrors,numeroJugador);
		} else {
			administradorUI.setRespuestasIncorrectas (AdministradorStrings.instancia.estructLenguaje.solutionsFor + " " +
				respuestasIncorrectas.ToString () + " " + AdministradorStrings.instancia.estructLenguaje.errors,
				numeroJugador);			
		}			
	}

	private void registrarRespuestaIncorrecta(int indiceRespuestaJugador)
	{
		// The correct text is taken from its option slot, for example "12 - 5 = 7".
		string operacionCompleta = operacion + " = " +listaRespuestas[indiceRespuestaCorrecta].ToString ();
		string respuestaJugador = listaRespuestas [indiceRespuestaJugador].ToString ();
		administradorUI.agregarSolucionEquivocacion (operacionCompleta, respuestaJugador, numeroJugador);
	}

	/// <summary>
	/// Rutina que incrementa el nivel de dificultad periodícamente, según los segundos entregados en la variable segundosIncrementoDificultad
	/// </summary>
	public IEnumerator incrementarDificultadPeriodicamente() 
	{
		//se espera el tiempo indicado por segundosIncrementoDificultad
		yield return new WaitForSeconds(segundosIncrementoDificultad);
		// The index grows once per period with no cap. Rescheduling stops once generarPreguntas is
		// false, but only after one more increment.
		indiceNivelDificultad++;
		if (generarPreguntas) 
		{			
			StartCoroutine (incrementarDificultadPeriodicamente ());
		}
	}

	public List<int> getListaDetalleRespuestasCorrectas()
	{
		// The live list is returned, so changes made by callers show up here.
		return listaDetalleRespuestasCorrectas;
	}
}
