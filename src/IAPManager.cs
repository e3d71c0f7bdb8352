using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class IAPManager : MonoBehaviour, IStoreListener {

    /// <summary>
    /// Skin product IDs are this prefix plus the skin number, such as prefix + 3. ProcessPurchase
    /// relies on that numeric last segment.
    /// </summary>
    public static string SKIN_PREFIX = "com.Bralarel.YummyYum.Skins.";

    public static IAPManager Instance {
        get; set;
    }

    /// <summary>
    /// Static, so the references outlive this instance, and a later IAPManager skips initialization
    /// once OnInitialized has run.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    
    private string AYCE_ID = "com.Bralarel.YummyYum.AYCE";
    string region = string.Empty;

    /// <summary>
    /// The first instance becomes Instance; later ones only log and still run the initialization
    /// check below.
    /// </summary>
    void Awake() {
        if (Instance == null) {
            Instance = this;
        }
        else {
            Debug.Log("IAP already created");
        }

        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null) {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing() {
        // If we have already connected to Purchasing ...
        if (IsInitialized()) {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //Grab items created in IAP Catalog, Add Items to Builder
        ProductCatalog catalog = ProductCatalog.LoadDefaultCatalog();
        // Products with store-specific IDs register them per store; others use the catalog ID on
        // every store.
        foreach (ProductCatalogItem p in catalog.allProducts) {
            if (p.allStoreIDs.Count > 0) {
                var ids = new IDs();
                foreach (StoreID s in p.allStoreIDs) {
                    ids.Add(s.id, s.store);
                }
                builder.AddProduct(p.id, p.type, ids);
            }
            else {
                builder.AddProduct(p.id, p.type);
            }
        }

        // Kick off the remainder of the set-up with an asynchrounous call
        UnityPurchasing.Initialize(this, builder);
        
    }
    
    public bool IsInitialized() {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyAllYouCanEatPack() {
        BuyProductID(AYCE_ID);
    }

    public void BuySkin(int ID) {
        BuyProductID(SKIN_PREFIX + ID);
    }

    void BuyProductID(string productId) {
        // If Purchasing has been initialized ...
        if (IsInitialized()) {
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase) {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else {
            // ... report the fact Purchasing has not succeeded being initialized yet. Consider waiting longer or retrying initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    /// <summary>
    /// Before initialization this is "Connect to Internet" when neither carrier nor local-network
    /// reachability is reported, and empty otherwise. UpdateIAPPrice keeps polling while it stays
    /// empty.
    /// </summary>
    public string GetPrice(string ID) {
        string a = string.Empty;
        if (m_StoreController != null) {
            string b = m_StoreController.products.WithID(ID).metadata.localizedPriceString;
            a = b;
        }
        else {
            if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork && Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork) {
                a = "Connect to Internet";
            }
        }
        return a;
    }

    /// <summary>
    /// Requires completed initialization and an ID present in the catalog.
    /// </summary>
    public string GetTitle(string ID) {
        string a = m_StoreController.products.WithID(ID).metadata.localizedTitle;
        return a;
    }

    /// <summary>
    /// Same preconditions as GetTitle; true when the store holds a receipt for the product.
    /// </summary>
    public bool GetReceipt(string ID) {
        Product item = m_StoreController.products.WithID(ID);
        return item.hasReceipt;
    }

    /// <summary>
    /// Returns the ISO currency code of the AYCE product, or "No" before initialization.
    /// </summary>
    public string getCountryISO() {
        string a = AYCE_ID;
        a.ToLower();
        if (m_StoreController != null)
            return m_StoreController.products.WithID(a).metadata.isoCurrencyCode;
        else
            return "No";
    }

    public void RestorePurchases() {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized()) {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error) {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Any product other than AYCE_ID is treated as a skin. The last dot-separated part of its ID
    /// is parsed as the skin number, so "...Skins.7" unlocks skin 7, and a non-numeric suffix
    /// throws FormatException. Returning Complete tells the store the purchase is finished.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

        string product = args.purchasedProduct.definition.id;
        product.ToLower();

        //Check which product the user purchased
        if (product == AYCE_ID) {
            // FindObjectOfType returns null when no such component is active, so the scene must
            // contain an AllYouCanEat, and a SkinChanger for skins.
            FindObjectOfType<AllYouCanEat>().PackBought();
        }
        else {
            string[] a = args.purchasedProduct.definition.id.Split('.');
            FindObjectOfType<SkinChanger>().UnlockSkin(Convert.ToInt32(a[a.Length-1]));
            // GetInt defaults to 0, so the first skin bought stores 1.
            PlayerPrefs.SetInt("TotalSkinsBought", PlayerPrefs.GetInt("TotalSkinsBought", 0) + 1);
        }

        // You should always return a value with this function.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
                                product.definition.storeSpecificId, failureReason));
    }
}
