using UnityEngine;
using UnityEngine.UI;

public class ArcadeCreditsDisplay : MonoBehaviour
{
	public static ArcadeCreditsDisplay reference;
	
	[SerializeField] private Text creditsText;
	[SerializeField] private Animator cAnimator;
	
	[SerializeField] private GameObject freePlayOn;
	[SerializeField] private GameObject freePlayOff;
	[SerializeField] private GameObject consolationCreditText;

	private bool inFreePlay;


	void Awake()
	{
		reference = this;

		// Depends on ArcadeCredits.instance already being set. Its Awake must run before this one.
		UpdateCreditsText(ArcadeCredits.instance.GetCredits(), false);
		inFreePlay = ArcadeCredits.instance.GetFreePlay();
		SetFreePlay(inFreePlay);
	}

	public void UpdateCreditsText(int credits, bool showAnimation)
	{
		// While in free play, the count is not stored here. Leaving free play shows the real count
		// again.
		if (inFreePlay) return; // Ignore text updates if in free play mode
		
		creditsText.text = credits.ToString();

		if (showAnimation)
		{
			cAnimator.SetTrigger("CreditAdded");
		}
	}


	public void SetFreePlay(bool freePlay)
	{
		inFreePlay = freePlay;

		if (freePlay)
		{
			freePlayOff.SetActive(false);
			
			if (!App.IsSpecialEventBuild())
			{
				creditsText.text = "FREE PLAY";
				freePlayOn.SetActive(true);
			}
		}
		else
		{
			// Only shows the real count once inFreePlay is false, so the check inside
			// UpdateCreditsText lets it through.
			UpdateCreditsText(ArcadeCredits.instance.GetCredits(), false);
			freePlayOff.SetActive(true);
			freePlayOn.SetActive(false);
		}
	}


	public void SetConsolationCreditTextVisible(bool visible)
	{
		consolationCreditText.SetActive(visible);
	}
}
