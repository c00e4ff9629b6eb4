/*
 * Exposes the purchase entry points used by menu buttons and App, with one non-consumable product
 * ID. StartManually publishes the static instance, and ButtonOutput_InAppPurchase checks that
 * instance for null before it calls BuyProduct.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour
{
    public static Purchaser instance;

    /// <summary>
    /// Public and static, so other code can read the product ID without an instance.
    /// </summary>
    public static string kProductIDNonConsumable = "remove_ads";

#pragma warning disable
    private static string kProductNameGooglePlayNonConsumable    = "remove_ads";
#pragma warning restore
 

    public void StartManually()
    {
        instance = this;
    }

    public void InitializePurchasing()
    { 
    }

    public void BuyProduct(string productId)
    {
    }

    public void RestorePurchases()
    {
    }
		

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }



    private void CheckProductOwnership(string productId)
    {
    }

    public void CheckProductOwnershipWithTimeout(string productId)
    {
        // The coroutine runs on this object, so the object must be active. It reports a timed-out
        // receipt to App at once, with no wait.
        StartCoroutine(CheckProductOwnershipCoroutine(productId));
    }

    /// <summary>
    /// Needs a PurchaseProcessing object in the scene; it is searched for on each call.
    /// </summary>
    public void CheckProductOwnershipOnce(string productId)    
    {
        ((PurchaseProcessing)FindObjectOfType(typeof(PurchaseProcessing))).ProductReceiptTimeout();
    }

    System.Collections.IEnumerator CheckProductOwnershipCoroutine(string productId)
    {
        App.instance.ProductReceiptTimedOut();
        yield break;
    }

    /// <summary>
    /// Returns an empty string for every product ID.
    /// </summary>
    public string ProductPrice(string productId)
    {
        string output = string.Empty;
        return output;
    }
}
