/*
 * Runs a level-select screen drawn with Unity's immediate-mode GUI, where positions and sizes are
 * fractions of the screen's width or height. Awake reads completion flags and the saved coin total
 * from PlayerPrefs. OnGUI then draws a menu button, six level buttons that stay locked until the
 * level before each is complete, and a digit-by-digit coin counter. Picking an unlocked level
 * stores its cost and scene index and opens a confirmation window. Accepting with enough coins
 * starts a delay, after which Update counts the shown total down by 5s, saves it and loads the
 * level; without enough coins scene 23 loads instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LevelSelect : MonoBehaviour {
	
	/// <summary>
	/// Layout fields are fractions of Screen.width or Screen.height, so 0.13 on a 1000-pixel-wide
	/// screen gives 130 pixels.
	/// </summary>
	public float menuSizeX = 0.13f;
	public float menuSizeY = 0.13f;
	public float menuLocX = 0.02f;
	public float menuLocY = 0.02f;
	public Texture2D menuButton;
	
	public float TitleSizeX = 0.7f;
	public float TitleSizeY = 0.25f;
	public float TitleLocX = 0.15f;
	public float TitleLocY = 0.02f;
	public Texture2D TitleImage;	
	
	public AudioClip buttonClip;
	
	/// <summary>
	/// Level buttons share one size and sit on a three-column, two-row grid: columns at
	/// Button1PosX, Button2PosX and Button3PosX, rows at ButtonPosY and ButtonPos2Y.
	/// </summary>
	public float ButtonX = 0.30f;
	public float ButtonY = 0.28f;
	public float ButtonPosY = 0.30f;
	public float Button1PosX = 0.025f;
	public float Button2PosX = 0.35f;
	public float Button3PosX = 0.675f;
	public float ButtonPos2Y = 0.63f;
	
	public Texture2D buttonTexture1;
	public Texture2D buttonTexture2;
	public Texture2D buttonTexture2lock;
	public Texture2D buttonTexture3;
	public Texture2D buttonTexture3lock;
	public Texture2D buttonTexture4;
	public Texture2D buttonTexture4lock;
	public Texture2D buttonTexture5;
	public Texture2D buttonTexture5lock;
	public Texture2D buttonTexture6;
	public Texture2D buttonTexture6lock;
	public Texture2D buttonAccept;
	public Texture2D buttonDecline;
	public Texture2D lvlOneCost;
	
	public Texture2D costGraphic;
	public float costGraphicLocX = 0.08f;
	public float costGraphicLocY = 0.03f;
	public float costGraphicSizeX = 0.88f;
	public float costGraphicSizeY = 0.43f;
	
	/// <summary>
	/// Edges of the confirmation window as screen fractions, turned into a Rect with
	/// Rect.MinMaxRect in OnGUI.
	/// </summary>
	public float windowMinX = 0.01f; 
	public float windowMaxX = 0.99f;
	public float windowMinY = 0.28f;
	public float windowMaxY = 0.99f;

	/// <summary>
	/// Accept and decline buttons share width, height and top, and differ only in their left edge.
	/// They are drawn inside the window, so GUI.Window offsets them from its own top-left corner.
	/// </summary>
	public float acceptPosX = 0.03f;
	public float acceptX = 0.45f;
	public float acceptPosY = 0.47f;
	public float acceptY = 0.2f;
	public float declineposX = 0.50f;
	
	/// <summary>
	/// Seconds to wait after accepting before the countdown starts, and seconds between each 5-coin
	/// step of the countdown.
	/// </summary>
	public float bankWaitTime = 0.2f;
	public float bankTransferSpd = 0.01f;
	

	/// <summary>
	/// Indexed by a single decimal digit, so it needs ten entries for 0 to 9.
	/// </summary>
	public Texture2D[] bank;
	public float bankScoreSizeX = 0.03f;
	public float bankScoreSizeY = 0.04f;
	public float bankScoreLocY = 0.035f;
	public float bankScoreLocX = 0.9f;
	
	/// <summary>
	/// Left edges of the higher digits, filled in Start.
	/// </summary>
	private float bankTensScoreLocX;
	private float bankHunsScoreLocX;
	private float bankThousScoreLocX;
	
	public float bankImageSizeX = 0.05f;
	public float bankImageSizeY = 0.05f;
	public float bankImageLocX = 0.93f;
	public float bankImageLocY = 0.028f;
	
	public Texture2D bankTexture;

	/// <summary>
	/// total is the figure shown on screen and is stepped down during the countdown; balance keeps
	/// the value loaded in Awake and is what the cost is subtracted from to get newTotal.
	/// </summary>
	private int total;
	private int newTotal;
	private int balance;
	/// <summary>
	/// slowCount lets Update take one countdown step and is re-armed by SlowCount; wait turns the
	/// countdown on once WaitandCount has finished its delay.
	/// </summary>
	private bool slowCount;
	private bool wait;
	private bool coinSave;
	
	/// <summary>
	/// Set together when a level button is clicked, then read by the confirmation window and by
	/// Update when the scene is loaded.
	/// </summary>
	private int levelCost;	
	private int levelToLoad;
	
	/// <summary>
	/// While true, the confirmation window is drawn and every other button is hidden.
	/// </summary>
	private bool window;	
	
	/// <summary>
	/// Unlock flags set from PlayerPrefs in LvlsPassed; each one unlocks the next button in the
	/// grid.
	/// </summary>
	private bool lvl1complete;
	private bool lvl1Bcomplete;
	private bool lvl1Ccomplete;
	private bool lvl1Dcomplete;
	private bool lvl1Ecomplete;
	private bool lvl1Fcomplete;

	void Start()
	{
		// Digit slots sit 0.03 of screen width apart, right to left from bankScoreLocX as the
		// Inspector set it.
		bankTensScoreLocX = bankScoreLocX - 0.03f;
		bankHunsScoreLocX = bankTensScoreLocX - 0.03f;
		bankThousScoreLocX = bankHunsScoreLocX - 0.03f;
	}
	
	void OnGUI()
	{	
		// Rebuilt from the fractions on every call, so the window's rect is not kept between
		// frames.
		Rect r = Rect.MinMaxRect(Screen.width * windowMinX,Screen.height * windowMinY,Screen.width * windowMaxX,Screen.height * windowMaxY);
						
		if(window)
			r = GUI.Window(0,r, DoMyWindow, string.Empty);
			
		GUI.DrawTexture(new Rect(Screen.width * TitleLocX,Screen.height * TitleLocY,Screen.width * TitleSizeX,Screen.height * TitleSizeY),TitleImage);	
		
		// The !window test hides this button while the dialog is open, so it can't be clicked
		// behind it.
		if(!window && GUI.Button(new Rect(Screen.width * menuLocX,Screen.height * menuLocY,Screen.width * menuSizeX,Screen.height * menuSizeY),menuButton))
		{
			SceneManager.LoadScene("Level Loader");
			AudioSource.PlayClipAtPoint(buttonClip,Camera.main.transform.position,0.7f);
		}
	
		// The first level is always unlocked and costs nothing; with cost 0, newTotal equals
		// balance, so Update loads the scene as soon as the countdown is enabled. levelToLoad is
		// set after ButtonAction, which works because the window only draws on the next OnGUI
		// call.
		if(!window && GUI.Button(new Rect(Screen.width * Button1PosX,Screen.height * ButtonPosY,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture1))
			{
				levelCost = 0;
				ButtonAction();
				levelToLoad = 5;
			}

		// A locked button is still drawn as a button, but its click result is ignored. Button 2
		// unlocks when key Lvl5 is 1, and each later button follows the level before it.
		if(!window && !lvl1complete)
			GUI.Button(new Rect(Screen.width * Button2PosX,Screen.height * ButtonPosY,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture2lock);
		else if(!window && lvl1complete)
			if(GUI.Button(new Rect(Screen.width * Button2PosX,Screen.height * ButtonPosY,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture2))
				{
					levelCost = 75;
					ButtonAction();
					levelToLoad = 6;
				}
				
		if(!window && !lvl1Bcomplete)
			GUI.Button(new Rect(Screen.width * Button3PosX,Screen.height * ButtonPosY,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture3lock);
		else if(!window && lvl1Bcomplete)
			if(GUI.Button(new Rect(Screen.width * Button3PosX,Screen.height * ButtonPosY,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture3))
				{				
					levelCost = 75;
					ButtonAction();
					levelToLoad = 7;
				}			
				
		if(!window && !lvl1Ccomplete)
			GUI.Button(new Rect(Screen.width * Button1PosX,Screen.height * ButtonPos2Y,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture4lock);
		else if(!window && lvl1Ccomplete)
			if(GUI.Button(new Rect(Screen.width * Button1PosX,Screen.height * ButtonPos2Y,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture4))
				{
					levelCost = 75;
					ButtonAction();
					levelToLoad = 8;
				}				
				
		if(!window && !lvl1Dcomplete)
			GUI.Button(new Rect(Screen.width * Button2PosX,Screen.height * ButtonPos2Y,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture5lock);
		else if(!window && lvl1Dcomplete)
			if(GUI.Button(new Rect(Screen.width * Button2PosX,Screen.height * ButtonPos2Y,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture5))
				{
					levelCost = 75;
					ButtonAction();				
					levelToLoad = 9;
				}		
				
		if(!window && !lvl1Ecomplete)
			GUI.Button(new Rect(Screen.width * Button3PosX,Screen.height * ButtonPos2Y,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture6lock);
		else if(!window && lvl1Ecomplete)
			if(GUI.Button(new Rect(Screen.width * Button3PosX,Screen.height * ButtonPos2Y,Screen.width * ButtonX,Screen.height * ButtonY), buttonTexture6))
				{
					levelCost = 75;
					ButtonAction();				
					levelToLoad = 10;
				}		
						
		//bank
		GUI.DrawTexture(new Rect(Screen.width * bankImageLocX,Screen.height * bankImageLocY,Screen.width * bankImageSizeX,Screen.height * bankImageSizeY),bankTexture);
		
		// Digits of total, e.g. 1234 gives thous=1, huns=2, tens=3, units=4; values of 10000 or more
		// lose their leading digits here.
		int units = total % 10;
		int tens = (((total % 100) - units) / 10);
		int huns = (((total % 1000) - tens - units) / 100);
		int thous = (((total % 10000) - huns - tens - units) / 1000);
		
		GUI.DrawTexture (new Rect(Screen.width * bankScoreLocX,Screen.height * bankScoreLocY,Screen.width * bankScoreSizeX,Screen.height * bankScoreSizeY),bank[units]);
		
		// Leading zeros are hidden: 45 draws only the units and tens digits, 7 draws only the
		// units.
		if(tens >= 1 || huns >= 1 || thous >= 1)
			GUI.DrawTexture (new Rect(Screen.width * bankTensScoreLocX,Screen.height * bankScoreLocY,Screen.width * bankScoreSizeX,Screen.height * bankScoreSizeY),bank[tens]);
		
		if(huns >= 1 || thous >= 1)
			GUI.DrawTexture (new Rect(Screen.width * bankHunsScoreLocX,Screen.height * bankScoreLocY,Screen.width * bankScoreSizeX,Screen.height * bankScoreSizeY),bank[huns]);
			
		if(thous >= 1)	
			GUI.DrawTexture(new Rect(Screen.width * bankThousScoreLocX,Screen.height * bankScoreLocY,Screen.width * bankScoreSizeX,Screen.height * bankScoreSizeY),bank[thous]);		
	}
	
	void Awake ()
	{
		// Runs in Awake, before the first OnGUI, so the locks are correct on the first frame.
		LvlsPassed();
		
		// Both start equal; total then changes during the countdown while balance stays fixed.
		total = PlayerPrefs.GetInt("TotalCoins");
		balance = PlayerPrefs.GetInt("TotalCoins");
		
		coinSave = false;
	}

	void Update()
	{
		//for bank counting animations
		if(wait)
			{
				// Each step takes 5 coins and clears slowCount until SlowCount re-arms it
				// bankTransferSpd seconds later. Both costs used here, 0 and 75, are multiples of
				// 5, so total lands exactly on newTotal: 200 minus 75 gives 125 after 15 steps.
				if(total != newTotal && slowCount)
				{
					slowCount = false;
					StartCoroutine(SlowCount(bankTransferSpd));
					
					total = total - 5 ;
				}
				
				// Saving and loading wait until the shown total matches, so the stored coin count
				// is the post-purchase value.
				if(total == newTotal)
				{
					PlayerPrefs.SetInt("TotalCoins",total);
					SceneManager.LoadScene(levelToLoad);
				}
			}
	}
	/// <summary>
	/// Plays the click sound and opens the confirmation window; the caller sets levelCost before
	/// this call and levelToLoad after it.
	/// </summary>
	void ButtonAction()
	{
		AudioSource.PlayClipAtPoint(buttonClip,Camera.main.transform.position,0.7f);
		window = true;
	}
	
	void DoMyWindow(int windowID)
	{		
		// Scene index 5 is the free first level, which shows its own cost graphic.
		if(levelToLoad != 5)
			GUI.DrawTexture(new Rect(Screen.width * costGraphicLocX,Screen.height * costGraphicLocY,Screen.width * costGraphicSizeX,Screen.height * costGraphicSizeY), costGraphic);
		else
			GUI.DrawTexture(new Rect(Screen.width * costGraphicLocX,Screen.height * costGraphicLocY,Screen.width * costGraphicSizeX,Screen.height * costGraphicSizeY), lvlOneCost);
		
		if(GUI.Button(new Rect(Screen.width * acceptPosX,Screen.height * acceptPosY,Screen.width * acceptX,Screen.height * acceptY),buttonAccept))
			if(total > levelCost || total == levelCost)
				{
					AudioSource.PlayClipAtPoint(buttonClip,Camera.main.transform.position,0.7f);
					newTotal = balance - levelCost;
					StartCoroutine(WaitandCount(bankWaitTime));
				}
			else if(total < levelCost)
				{
					AudioSource.PlayClipAtPoint(buttonClip,Camera.main.transform.position,0.7f);
					// Stores the chosen scene index under LvlToLoad before switching to build
					// index 23, so the choice is kept in PlayerPrefs across the scene change.
					PlayerPrefs.SetInt("LvlToLoad",levelToLoad);
					SceneManager.LoadScene(23);
				}
		if(GUI.Button(new Rect(Screen.width * declineposX,Screen.height * acceptPosY,Screen.width * acceptX,Screen.height * acceptY),buttonDecline))
		{
			AudioSource.PlayClipAtPoint(buttonClip,Camera.main.transform.position,0.7f);
			// Closing the window brings back the menu and level buttons; levelCost and levelToLoad
			// keep their values until the next click.
			window = false;
		}
			
	}
	
	/// <summary>
	/// Started by Accept; after waitTime it enables the countdown in Update and arms its first
	/// step.
	/// </summary>
	IEnumerator WaitandCount(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		wait = true;
		slowCount = true;
	}
	
	/// <summary>
	/// Re-arms one countdown step after slowTime seconds.
	/// </summary>
	IEnumerator SlowCount(float slowTime)
	{
		yield return new WaitForSeconds(slowTime);
		slowCount = true;
	}	
	
	/// <summary>
	/// Reads keys Lvl5 to Lvl10 and sets a flag only when a key holds 1; a missing key reads as 0
	/// and leaves the flag false.
	/// </summary>
	public void LvlsPassed()
	{
		if(PlayerPrefs.GetInt("Lvl5") == 1)
			lvl1complete = true;
			
		if(PlayerPrefs.GetInt("Lvl6") == 1)
			lvl1Bcomplete = true;
			
		if(PlayerPrefs.GetInt("Lvl7") == 1)
			lvl1Ccomplete = true;
			
		if(PlayerPrefs.GetInt("Lvl8") == 1)
			lvl1Dcomplete = true;
			
		if(PlayerPrefs.GetInt("Lvl9") == 1)
			lvl1Ecomplete = true;
			
		if(PlayerPrefs.GetInt("Lvl10") == 1)
			lvl1Fcomplete = true;
	}
	
}
