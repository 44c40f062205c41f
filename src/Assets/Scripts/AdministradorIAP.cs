/*
 * Sells three non-consumable products through Unity IAP and unlocks each one when the store
 * reports it completed. A single instance survives scene loads. Start registers the products and
 * starts store initialization; purchases only begin once OnInitialized has stored the controller.
 * ProcessPurchase then reaches the data managers through the AdministradorBusquedas object in the
 * scene.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>Compras dentro de la aplicación (Unity IAP): quitar anuncios, armadura blanca y armadura negra.
/// Solo una compra que la tienda completa habilita lo que nombra.</summary>
public class AdministradorIAP : MonoBehaviour, IStoreListener {
	/// <summary>
	/// Set by the first instance to wake. Later instances destroy their own GameObject, so only the
	/// first one registers with the store.
	/// </summary>
	public static AdministradorIAP instancia = null;

	//códigos de los productos en la tienda
	private const string productoQuitarAnuncios = "quitaranuncios";
	private const string productoJugadorBlanco = "jugadorblanco";
	private const string productoJugadorNegro = "jugadornegro";

	private IStoreController controladorTienda;

	void Awake(){
		if (instancia == null) {
			instancia = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Initialization is asynchronous: the controller arrives later through OnInitialized, or
	/// OnInitializeFailed is called instead.
	/// </summary>
	void Start(){
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (productoQuitarAnuncios, ProductType.NonConsumable);
		builder.AddProduct (productoJugadorBlanco, ProductType.NonConsumable);
		builder.AddProduct (productoJugadorNegro, ProductType.NonConsumable);
		UnityPurchasing.Initialize (this, builder);
	}

	public void comprarQuitarAnuncios(){
		comprarProducto (productoQuitarAnuncios);
	}

	public void comprarJugadorBlanco(){
		comprarProducto (productoJugadorBlanco);
	}

	public void comprarJugadorNegro(){
		comprarProducto (productoJugadorNegro);
	}

	/// <summary>
	/// Before initialization, or if the id is unknown or not currently purchasable, this only logs
	/// and no purchase starts.
	/// </summary>
	void comprarProducto(string idProducto){
		if (controladorTienda == null) {
			Debug.Log ("Compra no iniciada, la tienda no está disponible: " + idProducto);
			return;
		}
		Product producto = controladorTienda.products.WithID (idProducto);
		if (producto != null && producto.availableToPurchase) {
			Debug.Log ("Comprando: " + idProducto);
			controladorTienda.InitiatePurchase (producto);
		} else {
			Debug.Log ("Producto no disponible: " + idProducto);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		controladorTienda = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error){
		Debug.Log ("No se pudo iniciar la tienda: " + error);
	}

	//compra completada: habilita lo comprado
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		string idProducto = args.purchasedProduct.definition.id;
		// Looks up the object named "AdministradorBusquedas" in the current scene each time. If it
		// is missing, GetComponent is called on null and throws.
		AdministradorBusquedas administradorBusquedas = GameObject.Find ("AdministradorBusquedas").GetComponent<AdministradorBusquedas> ();
		AdministradorDatos administradorDatos = administradorBusquedas.getAdministradorDatos ().GetComponent<AdministradorDatos> ();
		EstructDatosApp datos = administradorDatos.getDatos ();

		// Removing ads zeroes the ad probability and sends it online. The two colors flip their
		// flag and save the app data. Any other id changes nothing.
		if (idProducto == productoQuitarAnuncios) {
			//la probabilidad 0 queda en DatosPartida y en el servidor, que la devuelve en cada título
			DatosPartida.instancia.probabilidadMuestraAnuncio = 0f;
			administradorBusquedas.getAdministradorDatosOnline ().GetComponent<AdministradorDatosOnline> ().actualizarInstalacionConfiguracionAnuncios (datos, 0f);
		} else if (idProducto == productoJugadorBlanco) {
			datos.colorBlancoHabilitado = true;
			administradorDatos.setDatos (datos);
		} else if (idProducto == productoJugadorNegro) {
			datos.colorNegroHabilitado = true;
			administradorDatos.setDatos (datos);
		}
		Debug.Log ("Compra completada: " + idProducto);
		// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered
		// again as pending.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
		Debug.Log ("Compra no completada: " + product.definition.id + " (" + failureReason + ")");
	}
}
