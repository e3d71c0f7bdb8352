/*
 * Registers a single non-consumable product with Unity Purchasing and passes itself as the store
 * listener, so the store calls back into the methods below. The initialization and failure
 * callbacks do nothing, and Fulfill only logs the receipt.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Bralarel_IAP : MonoBehaviour,IStoreListener {

    public void Start(){
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("com.Bralarel.YummyYum.Skins.1", ProductType.NonConsumable);
        UnityPurchasing.Initialize(this,builder);
    }

    /// <summary>
    /// Call when you need to process a purchase.
    /// </summary>
    /// <param name="product">Built with settings assigned in menu.</param>
    public void Fulfill(UnityEngine.Purchasing.Product product){
        Debug.Log("Bought product " + product.receipt);
    }

    public void OnInitialized (IStoreController controller, IExtensionProvider extensions){
    }
    public void OnInitializeFailed(InitializationFailureReason error){
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e){
        // Returning Complete tells the store the purchase is finished, so it is not kept as
        // pending.
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r){
    }
}
