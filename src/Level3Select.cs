/*
 * Works like the level 2 picker, but for build indexes 17 to 22, with PlayerPrefs keys Lvl17 to
 * Lvl21 opening the slots after the first. Awake loads the unlock flags and the coin total. OnGUI
 * draws the grid and the bank digits, and a click on an open slot stores the cost and target level
 * and opens the confirm window in DoMyWindow. Accepting with enough coins has Update count total
 * down 5 per SlowCount interval, after a WaitandCount delay, then save it and load the level; too
 * few coins sends the player to build index 23 with the choice stored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Level3Select : MonoBehaviour 
{
	public float menuSizeX = 0.13f;
	public float menuSizeY = 0.13f;
	
	public float menuLocX = 0.02f;
	public float menuLocY = 0.02f;
	public Texture2D menuButton;
	
	public float TitleSizeX = 0.60f;
	public float TitleSizeY = 0.25f;
	
	public float TitleLocX = 0.20f;
	public float TitleLocY = 0.02f;
	public Texture2D TitleImage;

	public AudioClip buttonClip;
	
	public float ButtonX = 0.30f;
	public float ButtonY = 0.28f;
	
	public float ButtonPosY = 0.30f;
	public float Button1PosX = 0.025f;
	
	public float Button2PosX = 0.35f;
	public float Button3PosX = 0.675f;
	
	
	public float ButtonPos2Y =0.63f;
	
	public Texture2D buttonTexture1;
	public Texture2D buttonTexture2, buttonTexture2lock;
	public Texture2D buttonTexture3, buttonTexture3lock;
	public Texture2D buttonTexture4, buttonTexture4lock;
	public Texture2D buttonTexture5, buttonTexture5lock;
	public Texture2D buttonTexture6, buttonTexture6lock;
	
	public Texture2D buttonAccept;
	public Texture2D buttonDecline;
	
	public Texture2D costGraphic;
	
	public float costGraphicLocX = 0.08f;
	public float costGraphicLocY = 0.03f;
	public float costGraphicSizeX = 0.88f;
	public float costGraphicSizeY = 0.43f;
	
	public float windowMinX = 0.01f;
	public float windowMaxX = 0.99f;
	public float windowMinY = 0.28f;
	public float windowMaxY = 0.99f;
	
	public float acceptPosX = 0.03f;
	public float acceptX = 0.45f;
	public float acceptPosY = 0.47f;
	public float acceptY = 0.2f;
	
	public float declineposX = 0.5f;
	
	public float bankWaitTime = 0.2f;
	
	public float bankTransferSpd = 0.01f;
	public Texture2D[] bank;
	
	public float bankScoreSizeX = 0.03f;
	
	public float bankScoreSizeY = 0.04f;
	
	public float bankScoreLocY = 0.035f;
	public float bankScoreLocX = 0.9f;
	
	/// <summary>
	/// Digit column positions as screen-width fractions, worked out in Start.
	/// </summary>
	float bankTensScoreLocX;
	float bankHunsScoreLocX;
	float bankThousScoreLocX;
	
	public float bankImageSizeX = 0.05f;
	public float bankImageSizeY = 0.05f;
	public float bankImageLocX = 0.93f;
	public float bankImageLocY = 0.028f;
	
	public Texture2D bankTexture;
	
	/// <summary>
	/// total is shown and counted down, newTotal is where counting stops, and balance holds the
	/// coins read in Awake as the base for newTotal.
	/// </summary>
	int total;
	int newTotal;
	int balance;
	
	/// <summary>
	/// slowCount lets one step through per SlowCount interval; wait starts counting after the
	/// WaitandCount delay.
	/// </summary>
	bool slowCount;
	bool wait;
	
	bool coinSave;
	
	int levelCost;
	/// <summary>
	/// Build index the purchase loads, 17 to 22 here, set alongside levelCost by the slot that was
	/// clicked.
	/// </summary>
	int levelToLoad;
	
	/// <summary>
	/// True while the confirm window is up; every grid slot and the menu button check it and are
	/// not drawn while it is set.
	/// </summary>
	bool window;
	
	/// <summary>
	/// Set from PlayerPrefs in LvlsPassed; lvl3complete opens the second slot, lvl3Bcomplete the
	/// third, and so on.
	/// </summary>
	bool lvl3complete, lvl3Bcomplete, lvl3Ccomplete, lvl3Dcomplete, lvl3Ecomplete, lvl3Fcomplete;
	
	/// <summary>
	/// The digit columns step left 0.03 of screen width each from bankScoreLocX as the Inspector
	/// set it: 0.9 gives 0.87, 0.84 and 0.81.
	/// </summary>
	void Start()
	{
		bankTensScoreLocX = bankScoreLocX - 0.03f;
		bankHunsScoreLocX = bankTensScoreLocX - 0.03f;
		bankThousScoreLocX = bankHunsScoreLocX - 0.03f;
	}
	
	public void OnGUI()
	{
		// Window bounds come from screen fractions each frame, 0.01 to 0.99 across and 0.28 to
		// 0.99 down by default.
		Rect windowRect = Rect.MinMaxRect(Screen.width * windowMinX, Screen.height * windowMinY , Screen.width * windowMaxX, Screen.height * windowMaxY);
		if(window)
			windowRect = GUI.Window(0, windowRect, DoMyWindow, "");
		
		GUI.DrawTexture(new Rect(Screen.width * TitleLocX, Screen.height * TitleLocY, Screen.width * TitleSizeX, Screen.height * TitleSizeY), TitleImage);
		
		//Main Menu button
		if(!window && GUI.Button(new Rect(Screen.width * menuLocX, Screen.height * menuLocY, Screen.width * menuSizeX, Screen.height * menuSizeY), menuButton))
		{
			SceneManager.LoadScene("Level Loader");
			AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
		}
			
		//BUTTONS#######################################################################
		
		//TOP LEFT BUTTON
		if(!window && GUI.Button(new Rect(Screen.width * Button1PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture1))
		{	
			// Every slot charges 100; the values are only used after the player presses Accept in
			// the window.
			levelCost = 100;
			ButtonAction();
			levelToLoad = 17;
		}

		//TOP MIDDLE BUTTON
		if(!window && !lvl3complete)
			GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture2lock);
		else if(!window && lvl3complete && GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture2))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 18;
		}
		//TOP RIGHT BUTTON
		if(!window && !lvl3Bcomplete)
			GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture3lock);
		else if(!window && lvl3Bcomplete && GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture3))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 19;
		}
		//BOTTOM LEFT BUTTON
		if(!window && !lvl3Ccomplete)
			GUI.Button(new Rect(Screen.width * Button1PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture4lock);
		else if(!window && lvl3Ccomplete && GUI.Button(new Rect(Screen.width * Button1PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture4))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 20;
		}
		//BOTTOM MIDDLE BUTTON
		if(!window && !lvl3Dcomplete)
			GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture5lock);
		else if(!window && lvl3Dcomplete && GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture5))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 21;
		}
		//BOTTOM RIGHT BUTTON
		if(!window && !lvl3Ecomplete)
			GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture6lock);
		else if(!window && lvl3Ecomplete && GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture6))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 22;
		}
		
		//###############################################################################
		
		//COIN BANK
		GUI.DrawTexture(new Rect(Screen.width * bankImageLocX, Screen.height * bankImageLocY, Screen.width * bankImageSizeX, Screen.height * bankImageSizeY), bankTexture);
				
		// Digit split by remainders and integer division: 1260 gives units 0, tens (60-0)/10 = 6,
		// hundreds (260-6-0)/100 = 2, thousands (1260-2-6-0)/1000 = 1. Each digit indexes bank, so
		// it must hold ten textures.
		int units =  total % 10;
		int tens = ((total % 100) - units)/10;
		int huns = ((total % 1000)-tens - units)/100;
		int thous = ((total % 10000)-huns-tens - units)/1000;	
				
		GUI.DrawTexture(new Rect(Screen.width * bankScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[units]);
		// Leading zero columns are skipped: 40 draws two digits, and 0 draws just the units
		// texture.
		if(tens >= 1 || huns >= 1 || thous >= 1)
		GUI.DrawTexture(new Rect(Screen.width * bankTensScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[tens]);
		if(huns >= 1 || thous >= 1)
		GUI.DrawTexture(new Rect(Screen.width * bankHunsScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[huns]);	
		if(thous >= 1)
		GUI.DrawTexture(new Rect(Screen.width * bankThousScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[thous]);

	}
		
	// Use this for initialization
	public void Awake () 
	{
		// Flags and coins are loaded here, ahead of Start and the first OnGUI; absent keys read as
		// 0.
		LvlsPassed();
		
		total = PlayerPrefs.GetInt("TotalCoins");
		
		// Kept unchanged while total counts down, so the target is taken from the starting coins.
		balance = PlayerPrefs.GetInt("TotalCoins");
		
		coinSave = false;
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(wait)//after window click
		{
			// Each step takes 5 coins and then waits bankTransferSpd seconds for SlowCount to
			// allow the next; 300 down to 200 takes 20 steps.
			if(total != newTotal && slowCount)
			{
				slowCount = false;
				StartCoroutine(SlowCount(bankTransferSpd));
				
				 total -= 5;
			}
			
			// The saved total is written once, when counting reaches the target, just before the
			// level scene loads.
			if(total == newTotal)//Level Acquired
			{
				
				PlayerPrefs.SetInt("TotalCoins", total);
				SceneManager.LoadScene(levelToLoad);
			}
		}
	
	}
	
	public void ButtonAction()
	{
		// Opening the window is all this does; DoMyWindow decides what Accept and Decline do.
		AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
		window = true;
	}
	
	
	public void DoMyWindow(int windowID) 
	{
		// Laid out in window-local coordinates but scaled by the whole screen size.
		GUI.DrawTexture(new Rect(Screen.width * costGraphicLocX, Screen.height * costGraphicLocY, Screen.width * costGraphicSizeX, Screen.height * costGraphicSizeY), costGraphic);
	
		if(GUI.Button(new Rect(Screen.width * acceptPosX , Screen.height * acceptPosY, Screen.width * acceptX, Screen.height * acceptY ), buttonAccept))
		{
				// Accept with total of at least levelCost sets the target and starts the delay;
				// 100 coins at cost 100 gives newTotal 0.
				if(total > levelCost || total == levelCost)
					{
						AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
						newTotal = balance - levelCost;
						StartCoroutine (WaitandCount(bankWaitTime));
					}
				else if(total < levelCost)
					{
						AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
						// Short of coins: the chosen level is kept under LvlToLoad and build index
						// 23 loads.
						PlayerPrefs.SetInt("LvlToLoad", levelToLoad);
						SceneManager.LoadScene(23);	
					}
			
		}
		
		if(GUI.Button(new Rect(Screen.width * declineposX , Screen.height * acceptPosY, Screen.width * acceptX, Screen.height * acceptY ), buttonDecline))
		{
			AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
			window = false;
		}
		
		
	}
	
	public IEnumerator WaitandCount(float waitTime)
	{
		// Raising wait and slowCount only after the delay holds off the first step for
		// bankWaitTime seconds.
		yield return new WaitForSeconds(waitTime);
		wait = true;
		slowCount = true;
	}
	
	/// <summary>
	/// Sets slowCount again after slowTime so Update can take the next 5 coins.
	/// </summary>
	public IEnumerator SlowCount(float slowTime)
	{
		yield return new WaitForSeconds(slowTime);
		slowCount = true;
	}
	
	public void LvlsPassed()
	{
		// Only a stored 1 counts as cleared; five keys are read, one for each slot after the
		// first.
		if(PlayerPrefs.GetInt("Lvl17") == 1)
			lvl3complete = true;
		if(PlayerPrefs.GetInt("Lvl18") == 1)
			lvl3Bcomplete = true;
		if(PlayerPrefs.GetInt("Lvl19") == 1)
			lvl3Ccomplete = true;
		if(PlayerPrefs.GetInt("Lvl20") == 1)
			lvl3Dcomplete = true;
		if(PlayerPrefs.GetInt("Lvl21") == 1)
			lvl3Ecomplete = true;
	}
}
