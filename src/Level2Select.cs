/*
 * Shows a six-button level picker for build indexes 11 to 16 with a coin counter, and charges
 * coins before a level loads. Awake reads the coin total and the cleared levels from PlayerPrefs.
 * OnGUI draws the grid, showing the lock texture on any slot whose preceding level is not cleared.
 * A click records the cost and opens a confirm window drawn by DoMyWindow. Accepting with enough
 * coins starts WaitandCount, after which Update steps the shown total down 5 at a time, paced by
 * SlowCount, then saves the total and loads the level; with too few coins, build index 23 is
 * loaded instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Level2Select : MonoBehaviour 
{
	public float menuSizeX = 0.13f;
	public float menuSizeY = 0.13f;
	
	public float menuLocX = 0.02f;
	public float menuLocY = 0.02f;
	public Texture2D menuButton;
	
	public float TitleSizeX = 0.70f;
	public float TitleSizeY = 0.25f;
	
	public float TitleLocX = 0.15f;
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
	/// Screen-width fractions for the tens, hundreds and thousands digit columns, filled in by
	/// Start from bankScoreLocX.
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
	/// total is the figure on screen and is stepped down during a purchase, newTotal is the target
	/// that counting stops at, and balance is the saved figure that newTotal is computed from.
	/// </summary>
	int total;
	int newTotal;
	int balance;
	
	/// <summary>
	/// slowCount lets one 5-coin step through in Update and is set again by SlowCount; wait turns
	/// the counting on once WaitandCount has finished its delay.
	/// </summary>
	bool slowCount;
	bool wait;
	
	bool coinSave;
	
	int levelCost;
	/// <summary>
	/// Set by the grid button that opened the window and read later by DoMyWindow and Update;
	/// levelToLoad is a build index, 11 to 16 here.
	/// </summary>
	int levelToLoad;
	
	/// <summary>
	/// While true the confirm window is drawn and the menu button and every grid slot are left out,
	/// so nothing else can be picked until Decline clears it.
	/// </summary>
	bool window;
	
	/// <summary>
	/// Filled by LvlsPassed; each flag opens the grid slot after the level it tracks.
	/// </summary>
	bool lvl2complete, lvl2Bcomplete, lvl2Ccomplete,lvl2Dcomplete, lvl2Ecomplete, lvl2Fcomplete;
	
	/// <summary>
	/// Runs before OnGUI ever reads the offsets. The digit columns step left 0.03 of screen width
	/// each from bankScoreLocX as the Inspector set it: 0.9 gives 0.87, 0.84 and 0.81.
	/// </summary>
	void Start()
	{
		bankTensScoreLocX = bankScoreLocX - 0.03f;
		bankHunsScoreLocX = bankTensScoreLocX - 0.03f;
		bankThousScoreLocX = bankHunsScoreLocX - 0.03f;
	}
	
	public void OnGUI()
	{
		// Rebuilt from screen fractions every frame; the defaults span 0.01 to 0.99 of the width
		// and 0.28 to 0.99 of the height.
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
			// levelCost is set before ButtonAction and levelToLoad after it, but both are read
			// only on a later window click or in Update, so their order inside this block has no
			// effect.
			levelCost = 100;
			ButtonAction();
			levelToLoad = 11;
		}

		//TOP MIDDLE BUTTON
		if(!window && !lvl2complete)
			GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture2lock);
		else if(!window && lvl2complete && GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture2))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 12;
		}
		//TOP RIGHT BUTTON
		if(!window && !lvl2Bcomplete)
			GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture3lock);
		else if(!window && lvl2Bcomplete && GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPosY, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture3))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 13;
		}
		//BOTTOM LEFT BUTTON
		if(!window && !lvl2Ccomplete)
			GUI.Button(new Rect(Screen.width * Button1PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture4lock);
		else if(!window && lvl2Ccomplete && GUI.Button(new Rect(Screen.width * Button1PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture4))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 14;
		}
		//BOTTOM MIDDLE BUTTON
		if(!window && !lvl2Dcomplete)
			GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture5lock);
		else if(!window && lvl2Dcomplete && GUI.Button(new Rect(Screen.width * Button2PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture5))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 15;
		}
		//BOTTOM RIGHT BUTTON
		if(!window && !lvl2Ecomplete)
			GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture6lock);
		else if(!window && lvl2Ecomplete && GUI.Button(new Rect(Screen.width * Button3PosX, Screen.height * ButtonPos2Y, Screen.width * ButtonX, Screen.height * ButtonY), buttonTexture6))
		{	
			levelCost = 100;
			ButtonAction();
			levelToLoad = 16;
		}
		
		//###############################################################################
		
		//COIN BANK
		GUI.DrawTexture(new Rect(Screen.width * bankImageLocX, Screen.height * bankImageLocY, Screen.width * bankImageSizeX, Screen.height * bankImageSizeY), bankTexture);
				
		// Splits total into decimal digits that index bank, which needs a texture for each digit 0
		// to 9. Integer division drops what is left over: 2345 gives units 5, tens (45-5)/10 = 4,
		// hundreds (345-4-5)/100 = 3, thousands (2345-3-4-5)/1000 = 2. Totals of 10000 or more
		// show only their last four digits.
		int units =  total % 10;
		int tens = ((total % 100) - units)/10;
		int huns = ((total % 1000)-tens - units)/100;
		int thous = ((total % 10000)-huns-tens - units)/1000;	
				
		GUI.DrawTexture(new Rect(Screen.width * bankScoreLocX, Screen.height * bankScoreLocY, Screen.width * bankScoreSizeX, Screen.height * bankScoreSizeY), bank[units]);
		// Units are always drawn; a higher column is drawn only when it or a column to its left is
		// nonzero, so 7 shows one digit and 1005 shows four.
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
		// Awake runs before Start and the first OnGUI, so the unlock flags and the total are ready
		// before the grid is drawn. GetInt gives 0 for an absent key, so a new save has no coins
		// and only the first slot open.
		LvlsPassed();
		
		total = PlayerPrefs.GetInt("TotalCoins");
		
		// balance stays fixed while total counts down, so newTotal is always worked out from the
		// starting amount.
		balance = PlayerPrefs.GetInt("TotalCoins");
		
		coinSave = false;
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(wait)//after window click
		{
			// Clearing slowCount and letting SlowCount set it again after bankTransferSpd seconds
			// allows one step per interval; 250 down to 150 takes 20 steps. total lands exactly on
			// newTotal only when the cost is a multiple of 5, as 100 is.
			if(total != newTotal && slowCount)
			{
				slowCount = false;
				StartCoroutine(SlowCount(bankTransferSpd));
				
				 total -= 5;
			}
			
			// Checked in the same frame as the last step; the new total is written to PlayerPrefs
			// only here, right before the level loads.
			if(total == newTotal)//Level Acquired
			{
				
				PlayerPrefs.SetInt("TotalCoins", total);
				SceneManager.LoadScene(levelToLoad);
			}
		}
	
	}
	
	public void ButtonAction()
	{
		// Only plays the click and opens the window; charging happens in DoMyWindow.
		AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
		window = true;
	}
	
	
	public void DoMyWindow(int windowID) 
	{
		// Positions inside this callback are relative to the window rect, though they are still
		// scaled by the full screen size.
		GUI.DrawTexture(new Rect(Screen.width * costGraphicLocX, Screen.height * costGraphicLocY, Screen.width * costGraphicSizeX, Screen.height * costGraphicSizeY), costGraphic);
	
		if(GUI.Button(new Rect(Screen.width * acceptPosX , Screen.height * acceptPosY, Screen.width * acceptX, Screen.height * acceptY ), buttonAccept))
		{
				// Having at least levelCost starts the count after bankWaitTime: 250 coins at cost
				// 100 gives newTotal 150.
				if(total > levelCost || total == levelCost)
					{
							AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
						newTotal = balance - levelCost;
						StartCoroutine (WaitandCount(bankWaitTime));
					}
				else if(total < levelCost)
					{
						AudioSource.PlayClipAtPoint( buttonClip, Camera.main.transform.position, 0.7f );
						// Stores the chosen build index under LvlToLoad before switching to build
						// index 23.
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
		// Both flags rise only after the delay, which keeps Update from counting for bankWaitTime
		// seconds after Accept.
		yield return new WaitForSeconds(waitTime);
		wait = true;
		slowCount = true;
	}
	
	public IEnumerator SlowCount(float slowTime)
	{
		yield return new WaitForSeconds(slowTime);
		slowCount = true;
	}
	
	public void LvlsPassed()
	{
		// Each key holds 1 once its level is cleared; any other value, including the 0 of an
		// absent key, leaves the flag false.
		if(PlayerPrefs.GetInt("Lvl11") == 1)
			lvl2complete = true;
		if(PlayerPrefs.GetInt("Lvl12") == 1)
			lvl2Bcomplete = true;
		if(PlayerPrefs.GetInt("Lvl13") == 1)
			lvl2Ccomplete = true;
		if(PlayerPrefs.GetInt("Lvl14") == 1)
			lvl2Dcomplete = true;
		if(PlayerPrefs.GetInt("Lvl15") == 1)
			lvl2Ecomplete = true;
		if(PlayerPrefs.GetInt("Lvl16") == 1)
			lvl2Fcomplete = true;
	
	}
}
