/*
 * Colors and fills this object's child Rotulo signs once at start, based on match settings. A
 * sponsored event gets the sponsor's two colors and hides the images. A multiplayer match lets
 * each child take its color and image from banner data by its own priority index. Any other match
 * uses the inspector colors. During a sponsored event, Update polls the loaded images until one
 * matches the event code, then shows its texture on the signs.
 */
using UnityEngine;

public class Rotulos : MonoBehaviour {

	//aplicar-colores-figuras
	public Color colorCuadros;
	public Color colorFondo;
	//fin aplicar-colores-figuras

	private bool imagenesAsignadas;
	// Use this for initialization
	void Start ()
	{
		if (DatosPartida.instancia.eventoPatrocinado) {
			// The first color fills each sign's background and the second tints its squares.
			asignarColor (DatosPartida.instancia.colorPatrocinador1, DatosPartida.instancia.colorPatrocinador2);
			ocultarImagenes ();
		} else if (DatosPartida.instancia.tipoPartida == ETipoPartida.multijugador) {
			asignarColorImagen();
		} else {
			asignarColor (colorFondo, colorCuadros);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//los cuadrados se manejan de otra forma creando un objeto transparente que sustituye a los otros objetos
		if (imagenesAsignadas == false && DatosPartida.instancia.eventoPatrocinado &&
			ConjuntoImagenesCargadas.instancia.listaImagenesCargadas != null) 
		{
			// The flag does not break the loop, so if several loaded entries share the event code,
			// each one reapplies its texture and the last one wins.
			for (int i = 0; i < ConjuntoImagenesCargadas.instancia.listaImagenesCargadas.Count; i++) 
			{
				if (DatosPartida.instancia.codigoEvento == ConjuntoImagenesCargadas.instancia.listaImagenesCargadas [i].codigoEvento) 
				{
					asignarImagen (ConjuntoImagenesCargadas.instancia.listaImagenesCargadas [i].texturaBanner);
					imagenesAsignadas = true;
				}
			}
		}
	}

	private void asignarColor(Color color1, Color color2)
	{
		Rotulo[] rotulos = GetComponentsInChildren<Rotulo> ();
		for (int i = 0; i < rotulos.Length; i++) 
		{
			rotulos [i].asignarColor (color1, color2);
		}
	}

	private void asignarColorImagenAleatorio()
	{
		Rotulo[] rotulos = GetComponentsInChildren<Rotulo> ();
		for (int i = 0; i < rotulos.Length; i++) 
		{			
			// The integer Random.Range excludes its maximum, so only banner indices 0 and 1 are
			// chosen.
			int aleatorio = Random.Range (0, 2);
			EstructDatosBanner datos = DatosBanners.instancia.getEstructDatosBanner (aleatorio);
			rotulos [i].asignarColor (datos.colorFondo, datos.colorCuadros);
			Sprite sprite = Sprite.Create (datos.imagen, new Rect (0, 0, datos.imagen.width, 
				datos.imagen.height), new Vector2 (0.5f, 0.5f));
			rotulos [i].asignarImagen (sprite);
		}
	}

	private void asignarColorImagen()
	{
		Rotulo[] rotulos = GetComponentsInChildren<Rotulo> ();
		for (int i = 0; i < rotulos.Length; i++) 
		{
			rotulos [i].asignarColor();
			rotulos [i].asignarImagen ();
		}
	}

	private void ocultarImagenes()
	{
		Rotulo[] rotulos = GetComponentsInChildren<Rotulo> ();
		for (int i = 0; i < rotulos.Length; i++) 
		{
			rotulos [i].ocultarImagen ();
		}
	}

	private void asignarImagen(Texture2D textura)
	{
		// A single sprite, built from the whole texture with a centred pivot, is shared by every
		// child sign.
		Sprite sprite = Sprite.Create (textura, new Rect (0, 0, textura.width, 
			textura.height), new Vector2 (0.5f, 0.5f));
		Rotulo[] rotulos = GetComponentsInChildren<Rotulo> ();
		for (int i = 0; i < rotulos.Length; i++) 
		{
			rotulos [i].asignarImagen (sprite);
		}
	}
}
