using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One sign: it tints a background and a set of squares, and shows one banner sprite on every
/// renderer in listaRenderers.
/// </summary>
public class Rotulo : MonoBehaviour
{
	public ETipoRotulo tipoRotudo;
	public List<SpriteRenderer> listaRenderers;
	//aplicar-colores-figuras
	public GameObject objFondo;
	public List<GameObject> listaObjCuadros;
	//cada jugador tendrá un color de cuadro y de fondo relacionados
	//de esta forma se llenan las listas de cuadros y se
	//accede al componente renderer para colorear cada objeto
	public Color colorFondo;
	//colorCuadro se toma desde la clase Rotulos
	public int indicePrioridadPatrocinador;
	//fin aplicar-colores-figuras
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// color1 goes to the background and color2 to every square. A null objFondo or list is
	/// skipped, but each list entry must have a SpriteRenderer.
	/// </summary>
	public void asignarColor(Color color1, Color color2)
	{
		//verifica que el objeto de fondo no sea null
		if (objFondo != null) {
			Renderer rendererFondo = objFondo.GetComponent<Renderer> ();
			// Reading Renderer.material gives this object its own material instance, so the tint
			// does not spread to other objects sharing the asset.
			rendererFondo.material.color = color1;
		}
		//verifica que la lista de cuadros no sea null
		if (listaObjCuadros != null) {
			for (int i = 0; i < listaObjCuadros.Count; i++) 
			{
				GameObject obj = listaObjCuadros [i];
				SpriteRenderer rendererCuadro = obj.GetComponent<SpriteRenderer> ();
				rendererCuadro.color = color2;				
			}
		}
	}

	//metodo usado para asignar los colores al rotulo
	public void asignarColor()
	{
		// Colours come from the banner selected by indicePrioridadPatrocinador, not from the
		// colorFondo field.
		EstructDatosBanner datos = DatosBanners.instancia.getEstructDatosBanner (indicePrioridadPatrocinador);
		Color color1 = datos.colorFondo;
		Color color2 = datos.colorCuadros;
		//verifica que el objeto de fondo no sea null
		if (objFondo != null) {
			Renderer rendererFondo = objFondo.GetComponent<Renderer> ();
			rendererFondo.material.color = color1;
		}
		//verifica que la lista de cuadros no sea null
		if (listaObjCuadros != null) {
			for (int i = 0; i < listaObjCuadros.Count; i++) 
			{
				GameObject obj = listaObjCuadros [i];
				SpriteRenderer rendererCuadro = obj.GetComponent<SpriteRenderer> ();
				rendererCuadro.color = color2;				
			}
		}
	}

	public void asignarImagen()
	{
		EstructDatosBanner datos = DatosBanners.instancia.getEstructDatosBanner (indicePrioridadPatrocinador);
		// The sprite covers the whole texture and has a centred pivot.
		Sprite sprite = Sprite.Create (datos.imagen, new Rect (0, 0, datos.imagen.width, 
			datos.imagen.height), new Vector2 (0.5f, 0.5f));		
		Vector2 tamanoOriginal = sprite.rect.size;
		for (int i = 0; i < listaRenderers.Count; i++) 
		{
			// The renderer is re-enabled here because ocultarImagen may have hidden it.
			listaRenderers [i].gameObject.SetActive (true);
			listaRenderers [i].sprite =  sprite;
			if (tipoRotudo == ETipoRotulo.cuadrado) 
			{
				// Square signs scale both axes by 2048 divided by the image width, which keeps the
				// aspect ratio. For example, a 512 wide image gets a scale of 4.
				listaRenderers [i].transform.localScale = new Vector3 (2048/tamanoOriginal.x, 
					2048/tamanoOriginal.x, 1f);
			}
		}
	}

	/// <summary>
	/// The caller's sprite is shared by every renderer, and the same square scaling applies.
	/// </summary>
	public void asignarImagen(Sprite sprite)
	{
		Vector2 tamanoOriginal = sprite.rect.size;
		for (int i = 0; i < listaRenderers.Count; i++) {
			listaRenderers [i].gameObject.SetActive (true);
			listaRenderers [i].sprite = sprite;
			if (tipoRotudo == ETipoRotulo.cuadrado) {
				listaRenderers [i].transform.localScale = new Vector3 (2048/tamanoOriginal.x, 
					2048/tamanoOriginal.x, 1f);
			}
		}
	}

	public void ocultarImagen()
	{
		for (int i = 0; i < listaRenderers.Count; i++) 
		{
			listaRenderers [i].gameObject.SetActive (false);
		}
	}
}
