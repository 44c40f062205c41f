/*
 * Presents one sponsored event entry. Start sizes the panel for the screen class and fills the
 * fixed labels, while the caller supplies the banner texture, icon, background colour and
 * remaining time. The play button follows the banner: reiniciar hides both, asignarImagen shows
 * both, and evaluarTiempo hides the button once time runs out. imagenAsignada makes the banner
 * assignment happen only once until reiniciar clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelEventoPatrocinado : MonoBehaviour {

    public Text lblNombre;
    public Text lblTiempoRestante;
    public Text lblTiempo;
    public Text lblPatrocinadoPor;
    public Text lblPatrocinador;
    public Text lblDescripcion;
    public Text lblDescripcionURL;
    public Text lblInscripcion;
    public Text lblJugar1;
    public Text lblJugar2;
    public GameObject imgBanner;
    public GameObject imgLogo;
    public GameObject imgIcono;
    public GameObject panelFondoImgBanner;
    public GameObject btnJugar;
    public GameObject btnInformacionEvento;
    public GameObject btnInscripcionEvento;

    private bool imagenAsignada;

    // Use this for initialization
    void Start () {
        ajustarPanelEvento();
        lblTiempoRestante.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.timeLeft;
        lblPatrocinadoPor.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.sponsoredBy;
        lblInscripcion.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.registration;
        lblJugar1.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.play;
        lblJugar2.GetComponent<Text>().text = AdministradorStrings.instancia.estructLenguaje.play;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Reads the integer after the first '-' in the object name. For example, a second segment of
    /// "007" returns 7. A name without '-' makes the index access throw.
    /// </summary>
    public int getIndice() {
        string[] partes = gameObject.name.Split('-');
        int indice = System.Convert.ToInt32(partes[1]);
        return indice;
    }

    public void reiniciar() {
        imagenAsignada = false;
        imgBanner.SetActive(false);
        deshabilitarBtnJugar();
    }

    /// <summary>
    /// Returns true both when this call assigns the banner and when a banner was already assigned.
    /// The result therefore reports state, not whether this texture was used. The sprite covers the
    /// whole texture with a centred pivot.
    /// </summary>
    public bool asignarImagen(Texture2D textura) {
        if (!imagenAsignada) {
            //crear el sprite
            Sprite imgSprite = Sprite.Create(textura, new Rect(0f, 0f, textura.width, textura.height), new Vector2(0.5f, 0.5f));
            imgBanner.SetActive(true);
            Image imgAux = imgBanner.GetComponent<Image>();
            imgAux.sprite = imgSprite;
            habilitarBtnJugar();
            imagenAsignada = true;
        }
        return imagenAsignada;
    }

    public void asignarColorFondoImagen(Color color) {
        Image imgFondo = panelFondoImgBanner.GetComponent<Image>();
        imgFondo.color = color;
    }

    public void habilitarBtnJugar() {
        btnJugar.SetActive(true);
    }

    public void deshabilitarBtnJugar() {
        btnJugar.SetActive(false);
    }

    /// <summary>
    /// This only hides the button; a later positive time does not show it again. Showing it takes
    /// habilitarBtnJugar, or asignarImagen after reiniciar.
    /// </summary>
    public void evaluarTiempo(float tiempoActual) {
        if (tiempoActual <= 0) {
            btnJugar.SetActive(false);
        }
    }

    public void setIcono(Sprite sprite) {
        Image imageIcono = imgIcono.GetComponent<Image>();
        imageIcono.sprite = sprite;
    }

    public void setColorIcono(Color color) {
        Image imageIcono = imgIcono.GetComponent<Image>();
        imageIcono.color = color;
    }

    /// <summary>
    /// Larger screen classes get a taller minimum row height and bigger fonts, from 400/50/20 at S
    /// up to 700/120/50 at XL. Any other value leaves the prefab values unchanged. A LayoutElement
    /// must be present on this object.
    /// </summary>
    public void ajustarPanelEvento() {
        LayoutElement elemento = gameObject.GetComponent<LayoutElement>();
        switch (GUIAdaptadorResolucion.getTipoPantalla(1)) {
            case TipoPantalla.XL:
                elemento.minHeight = 700;
                lblTiempo.fontSize = 120;
                lblDescripcion.fontSize = 50;
                break;
            case TipoPantalla.L:
                elemento.minHeight = 600;
                lblTiempo.fontSize = 100;
                lblDescripcion.fontSize = 40;
                break;
            case TipoPantalla.M:
                elemento.minHeight = 500;
                lblTiempo.fontSize = 70;
                lblDescripcion.fontSize = 30;
                break;
            case TipoPantalla.S:
                elemento.minHeight = 400;
                lblTiempo.fontSize = 50;
                lblDescripcion.fontSize = 20;
                break;
            default:
                break;
        }
    }
}
