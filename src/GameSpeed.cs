/*
 * Keeps a frame delta scaled by a settable speed factor in the static gameScaledDeltaTime,
 * refreshed every Update, for scripts that move by game speed instead of Time.deltaTime.
 */
using UnityEngine;

public class GameSpeed : MonoBehaviour
{ // this just fakes the existence of Time.deltaTime
	public static GameSpeed instance;
	
	[SerializeField]
	private float gameSpeed = 1f;
	public static float gameScaledDeltaTime;
	
	void Awake ()
    {
		instance = this;
	}

	public void SetGameSpeed (float speedMultiplier)
    {
		gameSpeed = 1f * speedMultiplier;
	}
	
	public float GetGameSpeed ()
    {
		return gameSpeed;
	}
	
	void Update ()
    {
		gameScaledDeltaTime = Time.deltaTime * gameSpeed;
	}

}
