/*
 * Shows an in-level HUD: a button back to the Awesome scene and the current coin count, drawn as
 * up to three digit textures. The HUD is hidden on build indexes 0 and 4. Update stores the active
 * build index in a shared static, and OnGUI reads it on the next draw.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuGui : MonoBehaviour
{
	public float sizeX = 0.13f;

	public float sizeY = 0.13f;

	public float locationX = 0.1f;

	public float locationY = 0.1f;

	public Texture2D menuButton;

	public AudioClip buttonClip;

	public float numberSizeX = 0.1f;

	public float numberSizeY = 0.15f;

	public float numberLocationY = 0.02f;

	public float numberLocationX = 0.88f;

	private float tensNumberLocationX;

	private float hunsNumberLocationX;

	public Texture2D[] stars;

	[NonSerialized]
	public static int loadedLevel;

	public MenuGui()
	{
		tensNumberLocationX = numberLocationX - 0.105f;
		hunsNumberLocationX = numberLocationX - 0.21f;
	}

	public virtual void OnGUI()
	{
		if (loadedLevel != 0 && loadedLevel != 4)
		{
			// Coins are saved on the way out. LoadScene takes effect at the end of the frame, so
			// the saves after it still run.
			if (GUI.Button(new Rect(Screen.width * locationX, Screen.height * locationY, Screen.width * sizeX, Screen.height * sizeY), menuButton))
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene("Awesome");
				AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
				PlayerPrefs.SetInt("Coin", GameManager.coins);
				PlayerPrefs.SetInt("TotalCoins", GameManager.totalCoins);
			}
			int ones = GameManager.coins % 10;
			int tens = (GameManager.coins % 100 - ones) / 10;
			int hundreds = (GameManager.coins % 1000 - tens - ones) / 100;
			// A 1 is drawn closer to its neighbour. With numberLocationX 0.88, a tens digit of 1
			// sits at 0.80 instead of 0.775, and a hundreds digit of 1 at 0.69 instead of 0.67.
			if (tens == 1)
			{
				tensNumberLocationX = numberLocationX - 0.08f;
			}
			else
			{
				tensNumberLocationX = numberLocationX - 0.105f;
			}
			if (hundreds == 1)
			{
				hunsNumberLocationX = numberLocationX - 0.19f;
			}
			else
			{
				hunsNumberLocationX = numberLocationX - 0.21f;
			}
			GUI.DrawTexture(new Rect(Screen.width * numberLocationX, Screen.height * numberLocationY, Screen.width * numberSizeX, Screen.height * numberSizeY), stars[ones]);
			if (tens >= 1 || hundreds >= 1)
			{
				GUI.DrawTexture(new Rect(Screen.width * tensNumberLocationX, Screen.height * numberLocationY, Screen.width * numberSizeX, Screen.height * numberSizeY), stars[tens]);
			}
			if (hundreds >= 1)
			{
				GUI.DrawTexture(new Rect(Screen.width * hunsNumberLocationX, Screen.height * numberLocationY, Screen.width * numberSizeX, Screen.height * numberSizeY), stars[hundreds]);
			}
		}
	}

	public virtual void Update()
	{
		loadedLevel = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
	}
}
