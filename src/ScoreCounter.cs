using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the score and sector during play, hides them when the player dies, and shows the final
/// score, sector and score breakdown on the game over screen.
/// </summary>
public class ScoreCounter : MonoBehaviour {

	public static ScoreCounter instance;

	[SerializeField] private Text scoreText;
	[SerializeField] private Text sectorText;
	[SerializeField] private Text breakdownText;

	private void Awake () {
		instance = this;
		scoreText.text = "0";
		sectorText.text = "1";
		breakdownText.text = string.Empty;
	}

	public void ScoreAdded (int score) {
		scoreText.text = score.ToString();
	}

	public void SectorIncreased (int sector) {
		sectorText.text = sector.ToString();
	}

	public void PlayerDied () {
		scoreText.enabled = false;
		sectorText.enabled = false;
	}

	/// <summary>
	/// The breakdown is empty in the first sector, where no multiplier applies.
	/// </summary>
	public void ShowFinalScore (int score, int sector, string breakdown) {
		scoreText.text = score.ToString();
		sectorText.text = sector.ToString();
		breakdownText.text = breakdown;
		scoreText.enabled = true;
		sectorText.enabled = true;
		breakdownText.enabled = true;
	}
}
