using UnityEngine;
using I2.Loc;

// Handles the status text seen on the start screen during STATE_Startup
public class StartScreenStatusText : MonoBehaviour
{
    [SerializeField]
    private Localize cLocalize = null;

    /// <summary>
    /// Replaces the serialized reference with the Localize on this same GameObject. The calls below
    /// need that component to be here once Start has run.
    /// </summary>
    void Start()
    {
        cLocalize = GetComponent<Localize>();
    }

    /// <summary>
    /// Each Show method sets one fixed localisation term, and the Localize component updates the
    /// shown text from it.
    /// </summary>
    public void ShowInitialising()
    {
        cLocalize.SetTerm("SYS_Initialising");
    }

    public void ShowLoading()
    {
        cLocalize.SetTerm("SYS_Loading");
    }

    public void ShowSigningIn()
    {
        cLocalize.SetTerm("ACC_SigningIn");
    }

    public void ShowSkipSignIn()
    {
        cLocalize.SetTerm("ACC_SkipSignIn");
    }

    public void ShowSignInSuccess()
    {
        cLocalize.SetTerm("ACC_SignInSuccess");
    }

    public void ShowSignInFail()
    {
        cLocalize.SetTerm("ACC_SignInFail");
    }

    public void ShowCheckReceipts()
    {
        cLocalize.SetTerm("IAP_CheckReceipts");
    }

    public void ShowReceiptConfirmed()
    {
        cLocalize.SetTerm("IAP_ReceiptConfirmed");
    }

    public void ShowNoReceipt()
    {
        cLocalize.SetTerm("IAP_NoReceipt");
    }

    public void ShowReceiptTimeout()
    {
        cLocalize.SetTerm("IAP_ReceiptTimeout");
    }
}
