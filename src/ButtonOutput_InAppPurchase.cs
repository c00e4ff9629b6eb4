/*
 * On press, passes the configured product ID to the shared Purchaser, or logs an error when no
 * Purchaser instance exists.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ButtonOutput_InAppPurchase : ButtonOutput
{
    [Header("Button Extension Settings")]
    [SerializeField]
    private ObscuredString productID;

    public override void OnButtonPressed()
    {
        if (Purchaser.instance != null)
        {
            // The ObscuredString field is passed where BuyProduct takes a string, which relies on
            // its implicit conversion.
            Purchaser.instance.BuyProduct(productID);
        }
        else
        {
            Debug.LogError("Purchaser script not found on App! Was it correctly instantiated?");
        }
    }
}
