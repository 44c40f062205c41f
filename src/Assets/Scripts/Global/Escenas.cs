/// <summary>Nombres de las escenas del juego.</summary>
public static class Escenas
{
	/// <summary>
	/// Each value is passed to SceneManager.LoadScene, so it must exactly match a scene name in the
	/// build, including case.
	/// </summary>
	public const string configuracion = "configuracion";
	public const string titulo = "titulo";
	public const string seleccionNivel = "seleccionNivel";
	public const string seleccionPersonaje = "seleccionPersonaje";
	public const string seleccionEvento = "seleccionEvento";
	public const string juego = "juego";
	public const string tienda = "tienda";
	public const string seleccionNivelMulti = "seleccionNivelMulti";
	public const string verificarControles = "verificarControles";
}
