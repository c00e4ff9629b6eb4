using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// A single holder, reached through the static instance, for the menu header. Setting a header
/// changes the I2 Localize term, which chooses the text that is shown.
/// </summary>
public class HeaderText : MonoBehaviour
{
    public static HeaderText instance = null;

    [SerializeField]
    private Text headerText = null;
    [SerializeField]
    private Localize cLocalize = null;

    private void Awake()
    {
        instance = this;
    }

    public void SetHeader(string localisedToken)
    {
        cLocalize.SetTerm(localisedToken);
    }
}
