/*
 * Runs the shop screen: a countdown until the next ad, and a button that shows an ad when one is
 * ready. Update polls the AdTimer object each frame for the remaining time and readiness, and
 * OnGUI draws from those copies. Clicking the button starts the ad delay and asks AdManager to
 * show an ad.
 */
using System;
using UnityEngine;

[Serializable]
public class Shop : MonoBehaviour
{
	public float sizeX = 0.1f;

	public float sizeY = 0.15f;

	public float locationX = 0.02f;

	public float locationY = 0.02f;

	public Texture2D menuButton;

	public float LevelSizeX = 0.7f;

	public float LevelSizeY = 0.25f;

	public float LevelLocX = 0.15f;

	public float LevelLocY = 0.02f;

	public Texture2D LevelTexture;

	public AudioClip buttonClip;

	public float ButtonX = 0.5f;

	public float ButtonY = 0.25f;

	public float adButtonPosY = 0.55f;

	public float adButtonPosX = 0.25f;

	public Texture2D adButton;

	public Texture2D adButtonlock;

	public Texture2D adButtonNA;

	public float timer;

	public int minutes;

	public int seconds;

	public string niceTime;

	public float timerX = 0.5f;

	public float timerY = 0.5f;

	public float timerYHieght = 0.25f;

	public float timerXWidth = 0.5f;

	public GUIStyle style;

	public GUIStyle style2;

	public float styleFontSize = 0.1f;

	public bool adReady = true;

	public AdTimer adTimer;

	public bool adClick;

	public virtual void Awake()
	{
		adTimer = GameObject.Find("AdTimer").GetComponent<AdTimer>();
	}

	public virtual void OnGUI()
	{
		AdManager adManager = GetComponent<AdManager>();
		// Converts seconds into m:ss; 125 seconds gives minutes 2, seconds 5 and "2:05".
		minutes = Mathf.FloorToInt(timer / 60f);
		seconds = Mathf.FloorToInt(timer - minutes * 60);
		niceTime = $"{minutes:0}:{seconds:00}";
		if (timer > 0f)
		{
			// The font size follows screen height: 0.1 of 1080 pixels is 108.
			style.fontSize = (int)(Screen.height * styleFontSize);
			GUI.Label(new Rect(Screen.width * timerX, Screen.height * timerY, Screen.width * timerXWidth, Screen.height * timerYHieght), niceTime, style);
		}
		GUI.DrawTexture(new Rect(Screen.width * LevelLocX, Screen.height * LevelLocY, Screen.width * LevelSizeX, Screen.height * LevelSizeY), LevelTexture);
		if (!adReady)
		{
			GUI.Button(new Rect(Screen.width * adButtonPosX, Screen.height * adButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), adButtonlock, style2);
		}
		else if (adReady && GUI.Button(new Rect(Screen.width * adButtonPosX, Screen.height * adButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), adButton, style2))
		{
			AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
			// This false lasts only until the next Update, which recomputes adReady from AdTimer
			// and AdManager.
			adReady = false;
			adTimer.AdDelayTime();
			adClick = true;
			adManager.ShowAd(string.Empty);
		}
	}

	public virtual void Update()
	{
		timer = GameObject.Find("AdTimer").GetComponent<AdTimer>().timeTillReady;
		// The button unlocks only when AdTimer reports ready and the shared
		// AdManager.adInitialized flag is set.
		if (GameObject.Find("AdTimer").GetComponent<AdTimer>().adReady && AdManager.adInitialized)
		{
			adReady = true;
		}
		else
		{
			adReady = false;
		}
	}
}
