// Stand-in for Unity IAP (UnityEngine.Purchasing): the products come from the catalog file that
// ships with the game; initialisation succeeds; every purchase answers unpaid (OnPurchaseFailed)
// unless a test's own call to PayNextPurchaseForTest has set the next one to pay; restore finds
// nothing owned. There is no store and no billing here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }
    public interface IStoreExtension { }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IPurchasingModule { }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
        public ProductType type;
    }
    public class ProductMetadata
    {
        public string localizedPriceString, localizedTitle, isoCurrencyCode = "USD";
    }
    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase = true, hasReceipt;
        public string receipt;
    }
    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();
        public Product[] all { get { return list.ToArray(); } }
        public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class IDs : Dictionary<string, string>
    {
        public void Add(string id, params string[] stores) { foreach (string s in stores) this[s] = id; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
        /// <summary>
        /// The storeIDs argument is ignored and storeSpecificId is set to the plain id, whereas
        /// Unity IAP maps each store to the id given in storeIDs.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public class StoreID
    {
        public string store, id;
    }
    public class ProductCatalogItem
    {
        public string id { get; set; }
        public ProductType type { get; set; }
        public string price { get; set; }
        public string title { get; set; }
        public List<StoreID> allStoreIDs = new List<StoreID>();
    }
    public class ProductCatalog
    {
        public List<ProductCatalogItem> products { get; set; } = new List<ProductCatalogItem>();
        public ICollection<ProductCatalogItem> allProducts { get { return products; } }

        /// <summary>Reads IAPProductCatalog.json from beside the program.</summary>
        public static ProductCatalog LoadDefaultCatalog()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "IAPProductCatalog.json");
            return JsonSerializer.Deserialize<ProductCatalog>(File.ReadAllText(path));
        }
    }

    public static class UnityPurchasing
    {
        static bool payNext;

        /// <summary>Stand-in only, for a test's own call: the next purchase is paid. Nothing else pays.</summary>
        public static void PayNextPurchaseForTest() { payNext = true; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener };
            Dictionary<string, ProductCatalogItem> listed = ProductCatalog.LoadDefaultCatalog().products.ToDictionary(p => p.id);
            foreach (ProductDefinition d in builder.products)
            {
                ProductCatalogItem item;
                listed.TryGetValue(d.id, out item);
                // Price and title come from the catalog file rather than from a store as in Unity
                // IAP. The title falls back to the id and the price to null when the id is not
                // listed.
                store.products.list.Add(new Product
                {
                    definition = d,
                    metadata = new ProductMetadata { localizedPriceString = item?.price, localizedTitle = item?.title ?? d.id }
                });
            }
            // OnInitialized is called before Initialize returns. In Unity IAP it arrives later,
            // once the store has answered.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            readonly ProductCollection collection = new ProductCollection();
            public ProductCollection products { get { return collection; } }

            public void InitiatePurchase(Product product)
            {
                bool paid = payNext;
                payNext = false;
                if (!paid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                product.hasReceipt = true;
                product.receipt = "{\"Store\":\"stand-in\",\"TransactionID\":\"" + Guid.NewGuid() + "\"}";
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }

            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
            public void RestoreTransactions(Action<bool> callback) { callback(true); }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception { }
}
