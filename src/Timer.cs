using UnityEngine;

/// <summary>
/// Time limit on the player's car: levelHandler sets targetTime for the stage, and it counts down
/// with game time while the stage is played, so a paused game (time scale 0) stops the clock.
/// </summary>
public class Timer : MonoBehaviour {

	public float targetTime;
	public AudioSource audioSource;

	void Update()
	{
		if (!Global.isGameStarted || Global.isSuccess || Global.isGameOver)
		{
			return;
		}
		if (!audioSource.isPlaying)
		{
			audioSource.Play();
		}
		targetTime -= Time.deltaTime;
		// At zero the game is over; GamePlay shows the game-over menu on its next Update.
		if (targetTime <= 0)
		{
			targetTime = 0;
			audioSource.Stop();
			Global.isGameOver = true;
		}
	}
}
