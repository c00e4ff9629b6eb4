/*
 * Shows the start prompt with or without credits whenever the object is enabled, and starts the
 * game when fire is pressed with credits. OnEnable may first turn a consolation credit into a
 * credit after a low score, then picks the view from ArcadeCredits. Firing disables the component,
 * so the next enable repeats the whole check.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArcadeIcon : MonoBehaviour
{
	public static ArcadeIcon reference;
	
	[SerializeField] private ButtonObject selectionWithCredits;
	[SerializeField] private ButtonObject selectionWithoutCredits;
	
	[SerializeField] private ButtonOutput buttonOutputWithCredits;
	[SerializeField] private ButtonOutput buttonOutputWithoutCredits;

	[SerializeField] private Animator pressToStartAnimator;
	[SerializeField] private Text pressToPlayText;
	[SerializeField] private string pressToPlayStringTitle = "PRESS TO START";
	[SerializeField] private string pressToPlayStringGame = "PLAY AGAIN";

	[SerializeField] private bool isTitleScreen;	// Toggles between 'play again' text and 'press to start' text
	[SerializeField] private AudioClip soundEffect;
	
	private bool playerHasCredits;
	private bool showDialogue = true;	

	void Awake()
	{
		// Set local reference
		reference = this;
		
		// Set if this is the title screen so we can turn off the flashing dialogue once they roll
		if (isTitleScreen)
		{
			showDialogue = true;
		}
		else
		{
			showDialogue = false;
		}
	}

	// Update icon
	void OnEnable() 
	{
		// Call game over consolation credits
		if (!App.IsSpecialEventBuild())
		{
			var scoreManager = ScoreManager.instance;
			if (scoreManager != null)
			{
				// Give a consolation credit if the player scored low enough
				if ((int) scoreManager.GetFinalScore() <= App.instance.arcadeConfig.consolationCreditScoreMax)
				{
					ArcadeCredits.instance.UseConsolationCredit();
				}
			}
		}
		
		if (ArcadeCredits.instance.GetCredits() > 0 )
		{
			UpdateIconWithCredits();
		}
		else
		{
			// With no credits left, the unused consolation pool is cleared.
			ArcadeCredits.instance.ResetConsolationCredits();
			UpdateIconWithoutCredits();
		}
	}

	/// <summary>
	/// ArcadeCredits calls this on every credit add and on every free play toggle, so the
	/// with-credits view is shown in both cases.
	/// </summary>
	public void PlayerAddedCredits()
	{
		UpdateIconWithCredits();
	}

	void UpdateIconWithCredits()
	{
		playerHasCredits = true;
		selectionWithCredits.gameObject.SetActive(true);
		selectionWithoutCredits.gameObject.SetActive(false);
		pressToStartAnimator.SetTrigger("showButton");

		if (isTitleScreen)
		{
			pressToPlayText.text = pressToPlayStringTitle;
		}
		else
		{
			pressToPlayText.text = pressToPlayStringGame;
		}
	}


	void UpdateIconWithoutCredits()
	{
		playerHasCredits = false;
		selectionWithCredits.gameObject.SetActive(false);
		selectionWithoutCredits.gameObject.SetActive(true);
	}

	void Update()
	{
		CheckFireButton();
	}

	void CheckFireButton()
	{
		if (Input.GetKeyDown("joystick button 0") || Input.GetKeyDown("space"))
		{
			if (playerHasCredits)
			{
				AudioPlayer.PlaySoundEffectDucked(soundEffect, 0f);
				selectionWithCredits.ActivateButton();
				// Disabling stops Update, so one press activates the button only once.
				this.enabled = false;
				return;
			}
		}
	}
}
