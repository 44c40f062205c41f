/*
 * Shows a challenge button. Start takes the level number from the GameObject name.
 * mostrarDificultadSuperada(int) first shows all four difficulty markers in the not-passed
 * colours, then recolours one marker per difficulty passed, in the order fácil, normal, difícil,
 * campeón. The other setters change the icon sprite, the icon colour, the outline and the new
 * label independently of each other.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnDesafio : MonoBehaviour {

    public Image icono;
    public Outline outline;
    public Text lblNivel;
    public Text lblNuevo;
    public Image imgFacil;
    public Image imgNormal;
    public Image imgDificil;
    public Image imgCampeon;
    public Color colorFacilSuperado;
    public Color colorNormalSuperado;
    public Color colorDificilSuperado;
    public Color colorCampeonSuperado;
    public Color colorNoSuperado;
    public Color colorOutlineSuperado;
    public Color colorOutlineNoSuperado;

	// Use this for initialization
	void Start () {
        // The name must contain '-' followed by an integer, otherwise the index access or ToInt32
        // throws. Only the second segment is read: a second segment of 0 is shown as level 1 after
        // the increment.
        int indice = System.Convert.ToInt32(gameObject.name.Split('-')[1]);
        indice++;
        lblNivel.text = AdministradorStrings.instancia.estructLenguaje.level+" " + indice.ToString();
        lblNuevo.text = AdministradorStrings.instancia.estructLenguaje.new1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The thresholds are cumulative. For example, indiceDificultad 2 colours fácil and normal and
    /// leaves difícil and campeón in colorNoSuperado. A value of 0 or less leaves all four
    /// unpassed, and 4 or more colours all four. Every marker needs its own Outline component, or
    /// setting effectColor fails.
    /// </summary>
    public void mostrarDificultadSuperada(int indiceDificultad) {
        mostrarDificultadSuperada(true);
        imgFacil.color = colorNoSuperado;
        imgNormal.color = colorNoSuperado;
        imgDificil.color = colorNoSuperado;
        imgCampeon.color = colorNoSuperado;
        imgFacil.GetComponent<Outline>().effectColor = colorOutlineNoSuperado;
        imgNormal.GetComponent<Outline>().effectColor = colorOutlineNoSuperado;
        imgDificil.GetComponent<Outline>().effectColor = colorOutlineNoSuperado;
        imgCampeon.GetComponent<Outline>().effectColor = colorOutlineNoSuperado;
        if (indiceDificultad >= 1) {
            imgFacil.color = colorFacilSuperado;
            imgFacil.GetComponent<Outline>().effectColor = colorOutlineSuperado;
        }
        if (indiceDificultad >= 2) {
            imgNormal.color = colorNormalSuperado;
            imgNormal.GetComponent<Outline>().effectColor = colorOutlineSuperado;
        }
        if (indiceDificultad >= 3) {
            imgDificil.color = colorDificilSuperado;
            imgDificil.GetComponent<Outline>().effectColor = colorOutlineSuperado;
        }
        if (indiceDificultad >= 4) {
            imgCampeon.color = colorCampeonSuperado;
            imgCampeon.GetComponent<Outline>().effectColor = colorOutlineSuperado;
        }

    }

    public void setIcono(Sprite sprite) {
        this.icono.sprite = sprite;
    }

    public void setColorIcono (Color color) {
        this.icono.color = color;
    }

    /// <summary>
    /// Opaque black makes the outline visible, and alpha 0 hides it while keeping the component in
    /// place.
    /// </summary>
    public void setOutline(bool mostrar) {
        if (mostrar) {
            outline.effectColor = new Color(0, 0, 0);
        } else {
            outline.effectColor = new Color(0, 0, 0, 0);
        }
    }

    public void mostrarDificultadSuperada(bool mostrar) {
        if (mostrar) {
            imgFacil.gameObject.SetActive(true);
            imgNormal.gameObject.SetActive(true);
            imgDificil.gameObject.SetActive(true);
            imgCampeon.gameObject.SetActive(true);
        } else {
            imgFacil.gameObject.SetActive(false);
            imgNormal.gameObject.SetActive(false);
            imgDificil.gameObject.SetActive(false);
            imgCampeon.gameObject.SetActive(false);
        }
    }

    public void mostrarNuevo(bool mostrar) {
        if (mostrar) {
            lblNuevo.gameObject.SetActive(true);
        } else {
            lblNuevo.gameObject.SetActive(false);
        }
    }

}
