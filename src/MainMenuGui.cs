/*
 * Draws the main menu: a shop button, three level buttons and the coin total, spelled out one
 * digit texture at a time. The second and third level buttons stay locked until earlier levels are
 * saved as complete. Awake seeds and reads the saved total before any drawing, and Start works out
 * the digit positions. Update copies the saved completion flags into GameManager each frame, so
 * the buttons unlock without reloading the scene. All positions and sizes are fractions of the
 * screen, so the layout scales with resolution.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuGui : MonoBehaviour
{
	public AudioClip buttonClip;

	public float shopButtonSizeX = 0.13f;

	public float shopButtonSizeY = 0.13f;

	public float shopButtonLocX = 0.02f;

	public float shopButtonLocY = 0.02f;

	public Texture2D shopButton;

	public float ButtonX = 0.3f;

	public float ButtonY = 0.3f;

	public float ButtonPosY = 0.5f;

	public float Button1PosX = 0.1f;

	public float Button2PosX = 0.5f;

	public float Button3PosX = 0.8f;

	public Texture2D buttonTexture1;

	public Texture2D buttonTexture2;

	public Texture2D buttonTexture2lock;

	public Texture2D buttonTexture3;

	public Texture2D buttonTexture3lock;

	public float bankScoreSizeX = 0.03f;

	public float bankScoreSizeY = 0.04f;

	public float bankScoreLocY = 0.035f;

	public float bankScoreLocX = 0.9f;

	private float bankTensScoreLocX;

	private float bankHunsScoreLocX;

	private float bankThousScoreLocX;

	/// <summary>
	/// Indexed by digit value, so it needs at least ten textures, for indexes 0 through 9.
	/// </summary>
	public Texture2D[] bank;

	/// <summary>
	/// Read once in Awake, so later changes to the saved total show only after the menu reloads.
	/// </summary>
	public int newTotal;

	public int startingStars = 250;

	public float bankImageSizeX = 0.05f;

	public float bankImageSizeY = 0.05f;

	public float bankImageLocX = 0.93f;

	public float bankImageLocY = 0.028f;

	public Texture2D bankTexture;

	public virtual void Start()
	{
		// Runs after Unity applies inspector values, so these offsets follow bankScoreLocX: 0.9
		// gives 0.87, 0.84 and 0.81.
		bankTensScoreLocX = bankScoreLocX - 0.03f;
		bankHunsScoreLocX = bankTensScoreLocX - 0.03f;
		bankThousScoreLocX = bankHunsScoreLocX - 0.03f;
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width * shopButtonLocX, Screen.height * shopButtonLocY, Screen.width * shopButtonSizeX, Screen.height * shopButtonSizeY), shopButton))
		{
			PlayerPrefs.SetInt("LvlToLoad", 23);
			AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
			UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
		}
		if (GUI.Button(new Rect(Screen.width * Button1PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture1))
		{
			AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
			UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		}
		// The locked button is still drawn, but its click result is discarded, so it shows the
		// lock texture and does nothing.
		if (!GameManager.lvl1complete)
		{
			GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture2lock);
		}
		else if (GameManager.lvl1complete && GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture2))
		{
			AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
			UnityEngine.SceneManagement.SceneManager.LoadScene(2);
		}
		if (!GameManager.lvl2complete)
		{
			GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture3lock);
		}
		else if (GameManager.lvl2complete && GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture3))
		{
			AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
			UnityEngine.SceneManagement.SceneManager.LoadScene(3);
		}
		GUI.DrawTexture(new Rect(Screen.width * bankImageLocX, Screen.height * bankImageLocY, Screen.width * bankImageSizeX, Screen.height * bankImageSizeY), bankTexture);
		// Splits newTotal into digits by modulo and integer division. For 1234: ones 4, tens
		// (34-4)/10=3, hundreds (234-3-4)/100=2, thousands (1234-2-3-4)/1000=1. Totals of 10000 or
		// more show only their last four digits.
		int ones = newTotal % 10;
		int tens = (newTotal % 100 - ones) / 10;
		int hundreds = (newTotal % 1000 - tens - ones) / 100;
		int thousands = (newTotal % 10000 - hundreds - tens - ones) / 1000;
		GUI.DrawTexture(new Rect(Screen.width * bankScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[ones]);
		// A nonzero higher digit forces the lower digits to draw, so zeros inside the number
		// appear while leading zeros stay hidden. 205 draws 2, 0 and 5, but 5 draws a single
		// texture.
		if (tens >= 1 || hundreds >= 1 || thousands >= 1)
		{
			GUI.DrawTexture(new Rect(Screen.width * bankTensScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[tens]);
		}
		if (hundreds >= 1 || thousands >= 1)
		{
			GUI.DrawTexture(new Rect(Screen.width * bankHunsScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[hundreds]);
		}
		if (thousands >= 1)
		{
			GUI.DrawTexture(new Rect(Screen.width * bankThousScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[thousands]);
		}
	}

	public virtual void Awake()
	{
		// GetInt returns 0 for a missing key, so on first launch the total is seeded with
		// startingStars. The flag is then set so later launches keep the saved total.
		if (PlayerPrefs.GetInt("startStars") == 0)
		{
			PlayerPrefs.SetInt("TotalCoins", startingStars);
			PlayerPrefs.SetInt("startStars", 1);
		}
		newTotal = PlayerPrefs.GetInt("TotalCoins");
	}

	public virtual void Update()
	{
		// Movement.SaveLvlComplete saves completion under "Lvl" plus the build index, so these
		// keys mean builds 10 and 16 are finished. The flags are only ever set true here.
		if (PlayerPrefs.GetInt("Lvl10") == 1)
		{
			GameManager.lvl1complete = true;
		}
		if (PlayerPrefs.GetInt("Lvl16") == 1)
		{
			GameManager.lvl2complete = true;
		}
	}
}
