// Sustituto de Unity IAP (UnityEngine.Purchasing), no la tienda real: cada compra termina sin pagar (cancelada).
// Solo una prueba, con su propia llamada a TiendaSustituta.aprobarSiguienteCompra, hace que una compra se pague.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { UserCancelled }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class ProductDefinition
    {
        public string id { get; }
        internal ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub, whatever the product; in Unity IAP this reflects what the
        /// store reported for the product.
        /// </summary>
        public bool availableToPurchase => true;
        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> lista = new List<Product>();
        public Product WithID(string id) => lista.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product producto) { purchasedProduct = producto; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> productos = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule modulo) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            productos.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Calls OnInitialized at once, before Initialize returns, and never OnInitializeFailed;
        /// Unity IAP initializes asynchronously and can report a failure.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var tienda = new TiendaSustituta(listener);
            foreach (ProductDefinition d in builder.productos) tienda.products.lista.Add(new Product(d));
            listener.OnInitialized(tienda, tienda);
        }
    }

    // La tienda: responde cada compra como no pagada, salvo la que una prueba aprobó antes con su propia llamada.
    public class TiendaSustituta : IStoreController, IExtensionProvider
    {
        public static bool aprobarSiguienteCompra;
        readonly IStoreListener oyente;
        public ProductCollection products { get; } = new ProductCollection();

        internal TiendaSustituta(IStoreListener oyente) { this.oyente = oyente; }

        public void InitiatePurchase(Product product)
        {
            bool pagada = aprobarSiguienteCompra;
            aprobarSiguienteCompra = false;
            Debug.Log("Tienda (sustituto): compra de " + product.definition.id + (pagada ? " pagada" : " no pagada"));
            if (pagada) oyente.ProcessPurchase(new PurchaseEventArgs(product));
            else oyente.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
        }
    }
}
