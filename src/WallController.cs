using UnityEngine;
using Thinksquirrel.Utilities;

/// <summary>
/// Warning, then walls. Each TriggerWalls after the first moves the warnings and spawn widths in by
/// squeezeDistance, then the walls follow when the warning expires.
/// </summary>
public class WallController : MonoBehaviour {

	private enum WallState {
		Disabled,
		Warning,
		Enabled
	}

	private WallState wallState;

	[SerializeField] private GameObject wallLeft;
	[SerializeField] private GameObject wallRight;
	[SerializeField] private GameObject warningLeft;
	[SerializeField] private GameObject warningRight;

	[SerializeField] private float warningDuration = 1.2f;
	private float warningExpiryTime;

	private int counter;
	private float squeezeDistance = 0.5f;
	private float defaultWallPosition = 14f;
	private float defaultWarningPosition = 4f;

	private void Awake () {
		wallState = WallState.Disabled;
	}

	private void Update () {
		if (wallState == WallState.Warning) {
			// Polled each frame; the walls appear on the first frame at or after the expiry, not
			// exactly on it.
			if (Time.time >= warningExpiryTime) {
				WarningExpired();
			}
		}
	}

	// After the warning has been shown for a time, enable the walls.
	private void WarningExpired () {
		// Warnings active turn off and walls turn on.
		SetWarningsActive(false);
		SetWallsActive(true);

		// If the game has been around long enough, squeeze the walls
		if (counter > 1) {
			SqueezeWalls();
		}

		// Set state to enabled since the walls are on now.
		wallState = WallState.Enabled;
	}

	// Called by the EnemySpawner script to trigger the wall spawning process.
	public void TriggerWalls () {
		// Increments on every call.
		counter++;

		// If counter is greater than one, the game has been running a while.
		// On second wall call, start squeezing.
		if (counter > 1) {
			SqueezeWarningsAndSpawners();
		}

		// Turn warnings on and set expiry time.
		SetWarningsActive(true);
		warningExpiryTime = Time.time + warningDuration;
		wallState = WallState.Warning;
	}

	// Turn everything off and set to "zero" state in-game.
	// Reset the spawners too.
	public void ResetWalls () {
		SetWallsActive(false);
		SetWarningsActive(false);
		// Reset writes local positions, but the squeeze methods add to world positions. The two
		// only agree while the parent is not offset or scaled.
		wallLeft.transform.localPosition = new Vector3(-defaultWallPosition, 0f, 10f);
		wallRight.transform.localPosition = new Vector3(defaultWallPosition, 0f, 10f);
		warningLeft.transform.localPosition = new Vector3(-defaultWarningPosition, 0f, 10f);
		warningRight.transform.localPosition = new Vector3(defaultWarningPosition, 0f, 10f);
		PowerupSpawner.instance.ResetSpawnWidth();
		EnemySpawner.instance.ResetSpawnWidth();
		counter = 0;
		wallState = WallState.Disabled;
	}

	private void SqueezeWalls () {
		wallLeft.transform.position += new Vector3(squeezeDistance, 0f, 0f);
		wallRight.transform.position -= new Vector3(squeezeDistance, 0f, 0f);
		GameController.cameraShake.Shake(CameraShake.ShakeType.CameraMatrix, 99999, new Vector3(0.5f/2f, 1f, 0f), new Vector3(0f, 0f, 0f), 0.2f, 150f, 0f, 0f, true);
	}

	private void SqueezeWarningsAndSpawners () {
		warningLeft.transform.position += new Vector3(squeezeDistance, 0f, 0f);
		warningRight.transform.position -= new Vector3(squeezeDistance, 0f, 0f);
		PowerupSpawner.instance.SqueezeSpawnWidth(squeezeDistance);
		EnemySpawner.instance.SqueezeSpawnWidth(squeezeDistance);
	}

	private void SetWallsActive (bool newState) {
		wallLeft.SetActive(newState);
		wallRight.SetActive(newState);
	}

	private void SetWarningsActive (bool newState) {
		warningLeft.SetActive(newState);
		warningRight.SetActive(newState);
	}
}
