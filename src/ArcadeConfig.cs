using UnityEngine;

[CreateAssetMenu(fileName = "ArcadeConfig", menuName = "SwitchNShoot/Arcade Config", order = 1)]
public class ArcadeConfig : ScriptableObject
{
	/// <summary>
	/// Credits added each time a token is inserted.
	/// </summary>
	public int creditsPerPayment                = 1;		// Set this to how many credits you'd like to give the player per credit their customer's receive. Default 1
	/// <summary>
	/// Added to the consolation pool each time a token is inserted.
	/// </summary>
	public int consolationCreditsPerPayment     = 5;		// Default 5.
	/// <summary>
	/// Final scores up to and including this value earn a consolation credit. With a value of 10, a
	/// score of 10 earns one and 11 does not.
	/// </summary>
	public int consolationCreditScoreMax        = 10;		// Set this to at which point a player does not need a token to play again upon demise of their first run. ie if this is 10, a player has to score at least 11 to bypass a token.
}
