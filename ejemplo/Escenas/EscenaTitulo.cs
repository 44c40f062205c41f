// Escena del título: el saludo del globo de diálogo, un botón por cada modo del juego y el panel Acerca de.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    public static class EscenaTitulo
    {
        public static void construir()
        {
            Construir.persistentes();
            AdministradorBusquedas busquedas = Construir.busquedas();
            // The installation data updater is created without a parent or any settings assigned.
            Construir.objeto<ActualizadorDatosInstalacion>("ActualizadorDatosInstalacion");
            // The camera is built in code together with AjusteCamaraPortada on the same object.
            GameObject camara = Construir.objeto("Main Camera");
            camara.AddComponent<Camera>();
            camara.AddComponent<AjusteCamaraPortada>();

            GameObject canvas = Construir.ui("Canvas");
            var titulo = Construir.objeto<GUITitulo>("GUITitulo", canvas);
            // The title GUI and the dialog panel are both registered on the search manager, which
            // stores their GameObjects.
            busquedas.guiTitulo = titulo.gameObject;
            busquedas.panelDialogo = PanelesComunes.dialogo(canvas).gameObject;

            titulo.dialogosTitulo = Construir.objeto<DialogosTitulo>("DialogosTitulo", canvas);
            // Both lists hold eight message keys that begin with "welcome" and end with
            // "hashtagNeuroRacer", while the second swaps the middle tips for per-operation
            // counts, a competitor-level hint and a review request.
            titulo.dialogosTitulo.listaMensajesProgresoBajo = new List<string> { "welcome", "sumsSolved", "internetConnection", "exerciseYourBrain", "beCurious", "followFacebook", "healthyDiet", "hashtagNeuroRacer" };
            titulo.dialogosTitulo.listaMensajesProgresoAlto = new List<string> { "welcome", "sumsSolved", "subtractionsSolved", "multiplicationsSolved", "divisionsSolved", "increaseCompetitorsLevel", "reviewApp", "hashtagNeuroRacer" };
            titulo.panelLoading = PanelesComunes.panelLoading(canvas);

            // los botones del menú son iconos; el de eventos se habilita cuando el servidor entrega eventos
            Construir.boton("BtnJugar", canvas, titulo.btnJugar_Click);
            // The events button is kept in a field so it can be enabled later, and it starts
            // disabled.
            titulo.btnEventos = Construir.boton("BtnEventos", canvas, titulo.btnEventos_Click);
            titulo.btnEventos.interactable = false;
            titulo.lblEventosNuevos = Construir.texto("LblEventosNuevos", titulo.btnEventos.gameObject);
            // The new-events label is a child of the events button and starts hidden.
            titulo.lblEventosNuevos.gameObject.SetActive(false);
            // Only the time attack and events buttons are kept in fields, while the other mode
            // buttons just forward their clicks.
            titulo.btnTimeAttack = Construir.boton("BtnTimeAttack", canvas, titulo.btnTimeAttack_Click);
            Construir.boton("BtnMultijugador", canvas, titulo.btnMultijugador_Click);
            Construir.boton("BtnTienda", canvas, titulo.btnTienda_Click);
            Construir.boton("BtnVerificarControles", canvas, titulo.btnVerificarControles_Click);
            Construir.boton("BtnConfiguracion", canvas, titulo.btnConfiguracion_Click);

            var acercaDe = Construir.objeto<GUIAcercaDe>("GUIAcercaDe", canvas);
            Construir.boton("BtnAcercaDe", canvas, acercaDe.btnAcercaDe_Click);
            // The About panel starts inactive, but its labels and buttons are created as its
            // children, so they stay hidden until it is shown.
            acercaDe.panelAcercaDe = Construir.ui("PanelAcercaDe", canvas);
            acercaDe.panelAcercaDe.SetActive(false);
            acercaDe.lblVersion = Construir.texto("LblVersion", acercaDe.panelAcercaDe);
            acercaDe.lblIdPublico = Construir.texto("LblIdPublico", acercaDe.panelAcercaDe);
            acercaDe.lblProducidoPor = Construir.texto("LblProducidoPor", acercaDe.panelAcercaDe);
            acercaDe.lblMusicaPor = Construir.texto("LblMusicaPor", acercaDe.panelAcercaDe);
            // This is the only label given fixed text here.
            acercaDe.lblMusicaPorValor = Construir.texto("LblMusicaPorValor", acercaDe.panelAcercaDe, "Estudio Ejemplo");
            Construir.boton("BtnFacebook", acercaDe.panelAcercaDe, acercaDe.btnFacebook_Click);
            Construir.boton("BtnTwitter", acercaDe.panelAcercaDe, acercaDe.btnTwitter_Click);
            Construir.boton("BtnWeb", acercaDe.panelAcercaDe, acercaDe.btnWeb_Click);
            Construir.boton("BtnCerrarAcercaDe", acercaDe.panelAcercaDe, acercaDe.btnCerrarAcercaDe_Click);
        }
    }
}
