/*
 * Holds the base score and a multiplier that starts at 1 and grows by 0.125 on each hyperdrive;
 * the final score is their rounded product.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;

	ScoreCounter scoreCounter;

	ObscuredInt score = 0;
	ObscuredFloat multiplier = 1;
	ObscuredFloat multiplierIncrease = 0.125f;

	public void Initialise ()
    {
		instance = this;
		scoreCounter = (ScoreCounter)FindObjectOfType (typeof(ScoreCounter)); // because ScoreManager is used by singletons before awake
	}

	public void AddScore (int value)
    {
		// scoreCounter comes from Initialise, so Initialise must run before the first AddScore.
		score += value;
		scoreCounter.ScoreAdded (score);
	}

	public void IncreaseMultiplier ()
    {
		multiplier += multiplierIncrease;
	}

	public ObscuredInt GetBaseScore ()
    {
		return score;
	}

	public ObscuredFloat GetMultiplier ()
    {
		return multiplier;
	}

	/// <summary>
	/// Example: base 1000 after three increases (1.375) gives 1375. Mathf.RoundToInt rounds halves
	/// to even, so 4 × 1.125 = 4.5 gives 4.
	/// </summary>
	public ObscuredInt GetFinalScore ()
    {
		ObscuredFloat multiplierApplied = score * multiplier;
		ObscuredInt finalScore = Mathf.RoundToInt (multiplierApplied);
		return finalScore;
	}
}
