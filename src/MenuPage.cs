using UnityEngine;

/// <summary>
/// One menu screen. It shows or hides its GameObject, sets the header token and forces extra
/// objects on or off. It also tells MenuPageManager which button to select first.
/// </summary>
public class MenuPage : MonoBehaviour
{
    public string headerToken;

    [SerializeField]
    private ButtonObject initialSelection = null;

    [Header("Arcade")]

    [SerializeField]
    private bool differDependingOnCredits = false;
    [SerializeField]
    private ButtonObject initialSelectionWithCredits = null;
    [SerializeField]
    private ButtonObject initialSelectionWithoutCredits = null;

    [Header("Toggle Objects")]

    [SerializeField]
    private GameObject[] forceInactiveOnHide = null;
    [SerializeField]
    private GameObject[] forceActiveOnShow = null;

    public ButtonObject GetInitialSelection()
    {
        // The credit-based choice only applies on Arcade with differDependingOnCredits set. In any
        // other case initialSelection is used.
        if (App.GetPlatform() != Platform.Arcade || !differDependingOnCredits)
        {
            return initialSelection;
        }
        else
        {
            // Any positive credit count picks the with-credits button, and zero picks the other
            // one.
            if (ArcadeCredits.instance.GetCredits() > 0)
            {
                return initialSelectionWithCredits;
            }
            else
            {
                return initialSelectionWithoutCredits;
            }
        }
    }

    public void ShowPage()
    {
        gameObject.SetActive(true);
        // A null or empty token leaves the current header as it is.
        if (!string.IsNullOrEmpty(headerToken))
        {
            HeaderText.instance.SetHeader(headerToken);
        }
        if (forceActiveOnShow != null)
        {
            for (int i = 0; i < forceActiveOnShow.Length; i++)
            {
                forceActiveOnShow[i].SetActive(true);
            }
        }
    }

    public void HidePage()
    {
        gameObject.SetActive(false);
        if (forceInactiveOnHide != null)
        {
            for (int i = 0; i < forceInactiveOnHide.Length; i++)
            {
                forceInactiveOnHide[i].SetActive(false);
            }
        }
    }
}
