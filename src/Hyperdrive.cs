using UnityEngine;
using Thinksquirrel.Utilities;


public class Hyperdrive : MonoBehaviour
{

	bool hyperdriving;

	[SerializeField]
	private ParticleSystem slowStarfield;
	[SerializeField]
	private ParticleSystem fastStarfield;

	[SerializeField]
	private AudioClip hyperdriveSound;

	/// <summary>
	/// With shakeDecay left at 0 the shake does not decay and runs until StopHyperdriveEffects
	/// cancels it.
	/// </summary>
	int shakeNumber = 600;
	Vector3 shakeAmount = new Vector3 (1.0f, 0.5f, 0);
	float shakeDecay;
	float shakeDistance = 0.5f;
	float shakeSpeed = 100.0f;

	float hyperdriveDuration;
	float hyperdriveEndTime;

	public void Initialise (float fHyperdriveDuration) {
		hyperdriveDuration = fHyperdriveDuration;
	}
	
	/// <summary>
	/// Cancels any running shake first so the hyperdrive shake starts from the camera's rest
	/// position.
	/// </summary>
	public void StartHyperdriveEffects ()
    {
		GameController.cameraShake.CancelShake ();

		slowStarfield.Stop ();
		slowStarfield.Clear ();

		fastStarfield.Play ();

		AudioPlayer.PlaySoundEffectDucked (hyperdriveSound, 0.05f);

		GameController.cameraShake.Shake (
		CameraShake.ShakeType.CameraMatrix, // Type of shake
		shakeNumber, 		// Number of shakes (set to 0 for infinite)
		shakeAmount, 		// Maximum amount to shake in each direction
		new Vector3(0, 0, 1), // Direction to shake in
		shakeDistance, 		// Starting distance of shake
		shakeSpeed, 		// Speed of shake
		shakeDecay, 		// Decay of shake, as a percentage (set to 0 for infinite shakes)
		0, 					// Curviness of shake
		true				// When true, snap back to original position
		);

		FlashBackground.instance.FlashForSingleFrame ();

		hyperdriveEndTime = Time.time + hyperdriveDuration;
		hyperdriving = true;
	}

	void Update ()
    {
		// Keeps calling EndHyperdrive each frame until that call disables this component through
		// StopHyperdriveEffects.
		if (hyperdriving && Time.time >= hyperdriveEndTime)
		{
			GameController.instance.EndHyperdrive ();
		}
	}

	public void StopHyperdriveEffects ()
    {
		hyperdriving = false;

		GameController.cameraShake.CancelShake ();
		fastStarfield.Stop ();
		fastStarfield.Clear ();

		slowStarfield.Play ();

		FlashBackground.instance.FlashForSingleFrame ();

        // Disabling stops Update; StartHyperdrive re-enables the component before the next jump.
        enabled = false;
	}
}
