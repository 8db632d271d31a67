using UnityEngine;

/// <summary>
/// The wait between two ads. readyTime is static, so the wait goes on while other scenes are open and
/// opening the shop again does not reset it.
/// </summary>
[System.Serializable]
public class AdTimer : MonoBehaviour
{
	public float adDelay = 300f;

	public float timeTillReady;

	public bool adReady = true;

	public static float readyTime;

	void Update ()
	{
		timeTillReady = readyTime > Time.time ? readyTime - Time.time : 0f;
		adReady = timeTillReady <= 0f;
	}

	/// <summary>
	/// Starts the wait: the ad is not ready again for adDelay seconds of game time.
	/// </summary>
	public void AdDelayTime ()
	{
		readyTime = Time.time + adDelay;
		Update();
	}
}
