using UnityEngine;

public enum EModoJuego
{
	carrera,
	timeAttack,
	clasico = carrera, solo = carrera, tradicional = carrera, marathon = carrera, RaceCarrera = carrera, cuadros100 = carrera //nombres anteriores de la carrera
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
	indefinido = ninguno, sinObjetivo = ninguno //nombres anteriores de ninguno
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
