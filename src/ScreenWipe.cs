using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Screen transition, made in the Start scene and kept across scenes (ButtonOutput_DeleteData
/// destroys it so that the reloaded Start scene makes a new one). It wipes the screen closed, loads
/// the scene, then wipes open over the new scene.
/// </summary>
public class ScreenWipe : MonoBehaviour {

	public static ScreenWipe instance;

	[SerializeField] private Animator cAnimator;
	[SerializeField] private float wipeDuration = 0.5f;

	private void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void StartScreenWipeThenLoadLevel (string levelName) {
		StartCoroutine(WipeThenLoadLevel(levelName));
	}

	private IEnumerator WipeThenLoadLevel (string levelName) {
		cAnimator.Play("WipeIn");
		yield return new WaitForSeconds(wipeDuration);
		SceneManager.LoadScene(levelName);
		// The scene loads at the end of this frame, so the wipe opens on the next one.
		yield return null;
		cAnimator.Play("WipeOut");
	}
}
