// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers unpaid (purchases fail, nothing is restored) unless a test sets TestPays,
// and gives no price unless a test sets one in TestPrices.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum InitializationFailureReason { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public partial class ProductDefinition
    {
        public ProductDefinition(string id) => this.id = id;

        public string id { get; }
    }

    public partial class ProductMetadata
    {
        readonly string id;

        internal ProductMetadata(string id) => this.id = id;

        /// <summary>The price that a test set for the product, else empty.</summary>
        public string localizedPriceString => UnityPurchasing.TestPrices.TryGetValue(id, out string price) ? price : "";
    }

    public partial class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata(definition.id);
        }

        public string id => definition.id;
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool hasReceipt { get; internal set; }
    }

    public partial class ProductCollection
    {
        internal ProductCollection(List<Product> products) => allProducts = products;

        public List<Product> allProducts { get; }

        public Product WithID(string id) => allProducts.Find(p => p.definition.id == id);
    }

    public partial class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) => purchasedProduct = product;

        public Product purchasedProduct { get; }
    }

    public partial class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public partial class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static partial class UnityPurchasing
    {
        /// <summary>Set by a test to make the store accept payments.</summary>
        public static bool TestPays;

        /// <summary>Set by a test: the price that the store gives for a product id.</summary>
        public static readonly Dictionary<string, string> TestPrices = new Dictionary<string, string>();

        static readonly HashSet<string> Bought = new HashSet<string>();

        /// <summary>Back to unpaid and unpriced; bought products are forgotten.</summary>
        public static void Reset()
        {
            TestPays = false;
            TestPrices.Clear();
            Bought.Clear();
        }

        /// <summary>Calls OnInitialized at once with the builder's products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.definitions.Select(d => new Product(d) { hasReceipt = Bought.Contains(d.id) }).ToList());
            listener.OnInitialized(store, store);
        }

        sealed partial class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;

            public Store(IStoreListener listener, List<Product> products)
            {
                this.listener = listener;
                this.products = new ProductCollection(products);
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null)
                {
                    Debug.LogWarning("Unable to purchase unknown product with id: " + productId);
                    return;
                }
                if (!TestPays)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                Bought.Add(productId);
                product.hasReceipt = true;
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }

            public T GetExtension<T>() => this is T extension ? extension : default;

            /// <summary>Paid: the bought products go to ProcessPurchase again.</summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                if (TestPays)
                    foreach (Product product in products.allProducts.Where(p => Bought.Contains(p.definition.id)).ToList())
                        listener.ProcessPurchase(new PurchaseEventArgs(product));
                callback?.Invoke(true);
            }
        }
    }
}
