/*
 * Shared enums: game mode, dialog colour, dialog type and button action, language, objective,
 * tutorial trigger, screen size, build kind and banner shape. They hold no logic; their values
 * start at 0 in declaration order, so reordering members changes their numbers.
 */
using UnityEngine;

public enum EModoJuego
{
	carrera,
	timeAttack
}

public enum EColorDialogo
{
	Azul,
	Rojo,
	Verde,
	Naranja,
	Amarillo,
	Morado,
	Celeste,
	Rosado
}

public enum ETipoDialogo
{
	DialogoInferior,
	DialogoCentro, 
	Alerta,
	DialogoSuperior,
	DialogoSuperiorTablet
}

public enum ELenguaje
{
	ingles,
	espanol
}



public enum ETipoAccionBtnDialogo
{
	Ninguno,
	NavegarFacebook,
	NavegarRevisionApp
}

public enum ETipoObjetivo
{
	ninguno,
	posicion, 
	vueltas,
	monedasDoradas,
	monedasAzules,
	dueloBlancoNegro,
}

public enum ETipoTriggerTutorial
{
	habilitarPreguntas,
	deshabilitarPreguntas,
	dialogoIzqDer,
	dialogoSaltar,
	dialogoRodar,
	dialogoMonedas,
	dialogoPreguntas01,
	dialogoPreguntas02,
	dialogoPreguntas03,
	dialogoPreguntas04,
	dialogoPreguntas05,
	dialogoInicio,
	dialogoFin,
	dialogoEntrenarMente,
	dialogoNeurometro
}

public enum TipoPantalla
{
	S,
	M,
	L,
	XL
}

public enum ETipoVersion
{
	pruebas,
	beta,
	produccion
}

public enum ETipoRotulo
{
	banner,
	cuadrado
}
