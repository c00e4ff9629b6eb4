using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Purchase processing. Switches to a "plus" menu if we own it.
/// </summary>
public class PurchaseProcessing : MonoBehaviour
{
    [Header("Object References")]
    [SerializeField]
    private GameObject dialogueManager;
    [SerializeField]
    private InputManager inputManager;
    [SerializeField]
    private GameObject statusText;

    [Header("Owned")]
    [SerializeField]
    private GameObject enableIfOwned;
    [SerializeField]
    private ButtonObject newSelectionIfOwned;

    [Header("Not Owned")]
    [SerializeField]
    private GameObject enableIfNotOwned;
    [SerializeField]
    private ButtonObject newSelectionIfNotOwned;

    [SerializeField]
    private Text priceDisplayString;

    private void Awake()
    {
        // Ownership that was already recorded is applied at once, with no store check and without
        // hiding the dialogue manager.
        if (App.GetOwnsBonusContent())
        {
            PlusOwnershipVerified(true);
        }
        else
        {
            // Hide the dialogue manager until ownership is checked
            dialogueManager.SetActive(false);

            // Check if they own the product
            Purchaser.instance.CheckProductOwnershipOnce(Purchaser.kProductIDNonConsumable);
        }       
    }

    private void PlusOwnershipVerified(bool plusOwned)
    {
        if (plusOwned == true)
        {
            // They own the plus content - disable ads and set plus content
            App.SetOwnsBonusContent(true);
            // Owning the bonus content also turns off ads.
            App.SetShowAds(false);

            // Hide processing text
            statusText.SetActive(false);

            // Enable the 'owned' menu content
            enableIfOwned.SetActive(true);

            // Disable the 'not owned' menu content
            enableIfNotOwned.SetActive(false);

            // Important - Set the new initial selection
            inputManager.initialSelection = newSelectionIfOwned;
            // The input manager is activated only after initialSelection is set, so it starts on
            // the button for the visible menu.
            inputManager.gameObject.SetActive(true);
        }
        else
        {
            // Print cost in the purchase string
            priceDisplayString.text = Purchaser.instance.ProductPrice(Purchaser.kProductIDNonConsumable);

            // Disable the 'owned' menu content
            enableIfOwned.SetActive(false);

            // Enable the 'not owned' menu content
            enableIfNotOwned.SetActive(true);

            // Important - Set the new initial selection
            inputManager.initialSelection = newSelectionIfNotOwned;
            // The input manager must be active on the not-owned path too, or the menu gets no
            // input.
            inputManager.gameObject.SetActive(true);
        }
    }

    public void PurchasedAnItem(string productName)
    {
        // See if they've just purchased the "Unlock" button
        if (productName == Purchaser.kProductIDNonConsumable)
        {
            // This does not show the dialogue manager again. It relies on the ownership check
            // having already done that.
            PlusOwnershipVerified(true);
        }
        else
        {
            // New purchase, but it's irrelevent, so we don't do anything.
        }
    }

    public void ProductReceiptConfirmed()
    {
        // Hide processing text
        statusText.SetActive(false);

        // Show dialogue manager
        dialogueManager.SetActive(true);

        PlusOwnershipVerified(true);
    }


    public void ProductReceiptDenied()
    {
        // Hide processing text
        statusText.SetActive(false);

        // Show dialogue manager
        dialogueManager.SetActive(true);

        // A denied receipt and a timeout lead to the same not-owned menu with the price shown.
        PlusOwnershipVerified(false);
    }

    public void ProductReceiptTimeout()
    {
        // Hide processing text
        statusText.SetActive(false);

        // Show dialogue manager
        dialogueManager.SetActive(true);

        PlusOwnershipVerified(false);
    }
}
