/*
 * Shared enums for game state, question kind, map objects, movement, match type, answers,
 * animations and competitor state. Also holds Tags, whose strings must match tags defined in the
 * Unity project for tag comparisons to find anything.
 */
using UnityEngine;


public enum EstadoJuego
{
	Preparacion,
	Activo,
	EnPausa,
	PreparacionFinNivel,
	FinNivel,
	Tutorial
}

public enum ETipoPregunta
{
	suma,
	resta,
	multiplicacion,
	division,
	potencia,
	raiz
}

public enum ETipoObjeto
{
	Moneda,
	Bloque,
	TurboPad,
	ObstaculoResbalar,
	MonedaAzul,
	BloqueHielo,
	ObstaculoResbalarHielo,
	ObstaculoResbalarArena,
	CambiarPreguntaSuma,
	CambiarPreguntaResta,
	CambiarPreguntaMultiplicacion,
	CambiarPreguntaDivision,
	CambiarPreguntaMix
}

public static class Tags
{
	public const string jugadorH = "JugadorH";
	public const string jugadorPC = "JugadorPC";
	public const string bloque = "Bloque";
	public const string grupoBloques = "GrupoBloques";
	public const string colisionadorJugador = "ColisionadorJugador";
}

public enum ETipoMovimiento
{
	izq,
	der,
	estatico
}

public enum ETipoPartida
{
	progresivo,
	evento,
	multijugador,
	practica,
	tutorial,
	infinito
}

public enum EEstadoRespuesta
{
	correcta,
	incorrecta
}

public enum EnumJugadorAnimacion
{
	idle,
	normal,
	ascender,
	patear,
	descender,
	electrizar,
	celebrar,
	prepararse,
	fallar,
	celebrarVistaArriba,
	utilizarDispositivo
}


public enum EEstadoCompetidor
{
	Normal,
	Resbalando,
	Atacando,
	GameOver
}

/// <summary>
/// Explicit int base, with values 0 to 6 in declaration order; reordering members changes any
/// number cast from them.
/// </summary>
public enum EEstadoMovimiento:int
{
	acelerando,
	desacelerando,
	turbo,
	superTurbo,
	retraso,
	colisionandoObjetoRigido,
	detenerFinRecorrido
}

/// <summary>
/// internal, so visible only inside this assembly.
/// </summary>
internal enum EEstadoSalto
{
	EnAire,
	EnTierra
}

public enum EEstadoNuerometro
{
	Midiendo,
	Lleno
}

internal enum EDireccion
{
	Adelante,
	Atras
}
