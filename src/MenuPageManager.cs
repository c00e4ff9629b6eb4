using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tracks the single visible MenuPage and switches pages through the static instance. On platforms
/// other than Arcade it also selects the new page's first button in the EventSystem.
/// </summary>
public class MenuPageManager : MonoBehaviour {
    public static MenuPageManager instance;

    [SerializeField]
    private MenuPage initialPage = null;
    [SerializeField]
    private MenuPage initialPageArcade = null;

    private MenuPage currentPage;

	// Use this for initialization
	void Awake () {
        instance = this;
	}

    public void ShowInitialPage()
    {
        ChangePage(GetInitialPage());
    }

    public void ChangePage(MenuPage _newPage)
    {
        // On the first change there is no current page, so every active MenuPage found in the
        // scene is hidden and a warning is logged. This can include the new page itself, which is
        // shown again right after.
        if(currentPage != null)
            currentPage.HidePage();
        else
        {
            MenuPage[] activePages = FindObjectsOfType<MenuPage>();
            for (int i = 0; i < activePages.Length; i++)
            {
                activePages[i].HidePage();
                Debug.LogWarning("Cleaning up MenuPage: " + activePages[i].gameObject.name + ". Shouldn't be visible.");
            }
        }
            

        currentPage = _newPage;
        _newPage.ShowPage();
        if (App.GetPlatform() == Platform.Arcade)
        {
            return;
        }
        // Needs GetInitialSelection to return a button. Arcade returns before this point, so no
        // selection is set there.
        EventSystem.current.SetSelectedGameObject(_newPage.GetInitialSelection().gameObject);

    }
	
    public MenuPage GetInitialPage()
    {
        // Arcade uses its own start page only when one is assigned, otherwise it falls back to
        // initialPage.
        if(App.GetPlatform() == Platform.Arcade && initialPageArcade != null)
        {
            return initialPageArcade;
        }
        else
        {
            return initialPage;
        }
    }
}
