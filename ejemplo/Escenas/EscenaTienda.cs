// Escena tienda: GUITienda con sus ofertas (quitar anuncios, armadura blanca, armadura negra), el texto de apoyo y
// el botón de volver al título; las compras van por el AdministradorIAP persistente.
using UnityEngine;

namespace Ejemplo
{
    public static class EscenaTienda
    {
        public static void construir()
        {
            Construir.persistentes();
            Construir.busquedas();
            GameObject canvas = Construir.ui("Canvas");
            var tienda = Construir.objeto<GUITienda>("GUITienda", canvas);
            tienda.lblTienda = Construir.texto("lblTienda", tienda.gameObject);
            // The button's GameObject is stored rather than the Button, and the offer's label is
            // created as its child.
            tienda.goQuitarAnuncios = Construir.boton("BtnQuitarAnuncios", tienda.gameObject, tienda.btnComprarQuitarAnuncios_Click).gameObject;
            tienda.lblQuitarAnuncios = Construir.texto("lblQuitarAnuncios", tienda.goQuitarAnuncios);
            // The white and black armor offers follow the same pattern: a button with its own
            // click handler and a label child.
            tienda.goColorBlanco = Construir.boton("BtnArmaduraBlanca", tienda.gameObject, tienda.btnComprarTrajeBlanco_Click).gameObject;
            tienda.lblArmaduraBlanca = Construir.texto("lblArmaduraBlanca", tienda.goColorBlanco);
            tienda.goColorNegro = Construir.boton("BtnArmaduraNegra", tienda.gameObject, tienda.btnComprarTrajeNegro_Click).gameObject;
            tienda.lblArmaduraNegra = Construir.texto("lblArmaduraNegra", tienda.goColorNegro);
            tienda.lblTextoExplicacion = Construir.texto("lblTextoExplicacion", tienda.gameObject);
            // The back button is not kept in any field and only calls btnVolver_Click.
            Construir.boton("BtnVolver", tienda.gameObject, tienda.btnVolver_Click);

            // Here the loading panel is assembled by hand as a PanelLoading with a content child
            // and a label, rather than through PanelesComunes.panelLoading.
            tienda.panelLoading = Construir.objeto<PanelLoading>("PanelLoading", canvas);
            tienda.panelLoading.panelContenido = Construir.ui("PanelContenido", tienda.panelLoading.gameObject);
            tienda.panelLoading.lblLoading = Construir.texto("lblLoading", tienda.panelLoading.panelContenido);
            // Only the content child starts inactive, while the PanelLoading object itself stays
            // active.
            tienda.panelLoading.panelContenido.SetActive(false);
        }
    }
}
