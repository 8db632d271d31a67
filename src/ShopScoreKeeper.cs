/*
 * Shows the player's saved coin bank as digit textures in the shop and counts an ad reward into
 * it. Awake loads the saved total. Update watches AdManager.adFinished and then moves the reward
 * into newTotal five coins at a time. Two coroutines pace that count by setting slowCount again,
 * and Update saves the result to PlayerPrefs when the count ends. OnGUI draws the bank from
 * newTotal every frame, and it draws a menu button whenever timerOn is false.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShopScoreKeeper : MonoBehaviour
{
    /// <summary>
    /// Digit textures indexed by digit value; OnGUI reads indices 0 to 9, so ten are needed.
    /// </summary>
    public	Texture2D[]		bankNumbers;
    public	AudioClip		buttonClip;
    public	Texture2D		menuButton;
    public	float			menuSizeX               = 0.13f;
    public	float			menuSizeY               = 0.13f;
    public	float			menuLocX                = 0.02f;
    public	float			menuLocY                = 0.02f;
    public	float			menuWaitTime            = 1.5f;
    public	Texture2D		bankImage;
    public	float			bankImageX              = 0.05f;
    public	float 			bankImageY              = 0.05f;
    public	float 			bankImageLocX           = 0.93f;
    public	float 			bankImageLocY           = 0.028f;
    public	float 			bankSizeX               = 0.03f;
    public	float 			bankSizeY               = 0.04f;
    public	float			bankLocY                = 0.035f;
    public	float			bankLocX                = 0.90f;
    /// <summary>
    /// These start values are overwritten from bankLocX in every OnGUI before they are used.
    /// </summary>
    private	float			bankTensLocX            = 0.87f;
    private	float			bankHunsLocX            = 0.84f;
    private	float			bankThousLocX           = 0.81f;
    /// <summary>
    /// Seconds between five-coin steps; the 225-coin reward takes 45 steps, about 0.9 s at 0.02,
    /// and longer at low frame rates because a step also waits for the next Update.
    /// </summary>
    public	float			bankTransferSpd         = .02f;
    public	AudioClip		transferSound;
    /// <summary>
    /// False shows the menu button; true hides it while a reward is counted.
    /// </summary>
    public	bool			timerOn                 = true;
    /// <summary>
    /// Gate for the count loop: Update takes one step only while it is true and clears it, then a
    /// coroutine sets it again after a delay.
    /// </summary>
    private	bool			slowCount;
    private	bool			wait;
    private	bool			coinSave;
	
    /// <summary>
    /// Never assigned in this class, so it stays 0 and is the value currentScore counts down to.
    /// </summary>
    private	int				score;
    private	int				total;
    /// <summary>
    /// Coins of the reward still to add; it must be a multiple of 5 to land exactly on score.
    /// </summary>
    private	int				currentScore;
    private	int				newTotal;
    private	int				rewardedScore;
    private	int				menuChoice;
	
    
    void OnGUI ()
    {
        if (!timerOn)
        {
            int sceneNumber = PlayerPrefs.GetInt("LvlToLoad");
		
            // Maps the level to load onto a menu scene index: 6–10 gives 1, 11–16 gives 2, 17–22
            // gives 3 and above 22 gives 0; 5 or below leaves menuChoice as it was, which is 0 at
            // first.
            if(sceneNumber > 22) menuChoice = 0;
            if(sceneNumber > 5 && sceneNumber < 11) menuChoice = 1;
            if(sceneNumber > 10 && sceneNumber < 17) menuChoice = 2;
            if(sceneNumber > 16 && sceneNumber < 23) menuChoice = 3;
            if (GUI.Button(new Rect(Screen.width * menuLocX,Screen.height * menuLocY,Screen.width * menuSizeX,Screen.height * menuSizeY), menuButton)){
                UnityEngine.SceneManagement.SceneManager.LoadScene(menuChoice);
                AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position, 0.7f);
            }
        }
	
	
        GUI.DrawTexture(new Rect(Screen.width * bankImageLocX ,Screen.height * bankImageLocY, Screen.width * bankImageX, Screen.height * bankImageY), bankImage);

        
        
        // For 1234: onesSpot 4, tensSpot 3, hunsSpot 2, thousSpot 1.
        int onesSpot = newTotal%10;
        int tensSpot = (newTotal%100-onesSpot)/10;
        int hunsSpot = (newTotal%1000-tensSpot-onesSpot)/100;
        int thousSpot = (newTotal%10000-hunsSpot-tensSpot-onesSpot)/1000;
        
        
        // Each higher digit sits 0.03 of the screen width left of the one before, so changing
        // bankLocX moves the whole number.
        bankTensLocX = bankLocX - 0.03f;
        bankHunsLocX = bankTensLocX - 0.03f;
        bankThousLocX = bankHunsLocX - 0.03f;
        


        GUI.DrawTexture(new Rect(Screen.width * bankLocX ,Screen.height * bankLocY, Screen.width * bankSizeX, Screen.height * bankSizeY), bankNumbers[onesSpot]);
        // Leading zeros are hidden because a digit is drawn only if it or a higher digit is
        // nonzero: 1005 shows all four digits, while 7 shows only the ones digit.
        if(tensSpot >= 1 || hunsSpot >= 1 || thousSpot >= 1) GUI.DrawTexture(new Rect(Screen.width * bankTensLocX ,Screen.height * bankLocY, Screen.width * bankSizeX, Screen.height * bankSizeY), bankNumbers[tensSpot]);
        if(hunsSpot >= 1 || thousSpot >= 1) GUI.DrawTexture(new Rect(Screen.width * bankHunsLocX ,Screen.height * bankLocY, Screen.width * bankSizeX, Screen.height * bankSizeY), bankNumbers[hunsSpot]);
        if(thousSpot >= 1) GUI.DrawTexture(new Rect(Screen.width * bankThousLocX ,Screen.height * bankLocY, Screen.width * bankSizeX, Screen.height * bankSizeY), bankNumbers[thousSpot]);
        
        
        
    }

    
    void  Awake (){
		
        total = PlayerPrefs.GetInt("TotalCoins");		
        // newTotal starts equal to the saved total, so the bank shows that total before any
        // reward.
        newTotal = PlayerPrefs.GetInt("TotalCoins");
        rewardedScore = total + currentScore;
        
    }
	
    void  Start (){
        // No counting can start until this coroutine sets slowCount after menuWaitTime seconds.
        StartCoroutine(WaitandCount(menuWaitTime));
        timerOn = false;
       
    }

    void  Update (){

        // Clears the saved Coin key on every frame while this shop runs.
        PlayerPrefs.SetInt("Coin", 0);

        // Clearing the flag at the end of this block makes each finished ad pay out once.
        if(AdManager.adFinished == true)
        {
            PlayTransferSound();
            coinSave = true;
            timerOn = true;
            currentScore = 225;
            // Re-reads the saved total so the reward is added to the stored value, not to a
            // newTotal that is partly counted.
            total = PlayerPrefs.GetInt("TotalCoins");

            newTotal = PlayerPrefs.GetInt("TotalCoins");
            rewardedScore = total + currentScore;
            AdManager.adFinished = false;
        }
        if(currentScore != score && slowCount)
        {
            // One step moves 5 coins from currentScore to newTotal, then waits bankTransferSpd
            // before the next.
            currentScore -= 5;
            slowCount = false;
            StartCoroutine(SlowCount(bankTransferSpd));
            // Caps the bank at 9999, the most that four digits can show; for example, 9997 + 5
            // gives 9999.
            if(newTotal + 5 >= 9999) newTotal = 9999;
            else newTotal += 5;

        }
        
        // Saves once a reward was counted in, even when the cap left the total unchanged; timerOn
        // false brings the menu button back.
        if(currentScore == score && coinSave)
        {
            coinSave = false;
            timerOn = false;
            PlayerPrefs.SetInt("TotalCoins", newTotal);
        }
    }
	
    IEnumerator WaitandCount(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        wait = true;
        slowCount = true;
        
    }
    IEnumerator SlowCount(float slowTime)
    {
        yield return new WaitForSeconds(slowTime);
        slowCount = true;
        
    }

    /// <summary>
    /// Needs an AudioSource on this object; Stop comes first so the new clip restarts from the
    /// beginning.
    /// </summary>
    public virtual void  PlayTransferSound (){
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = transferSound;
        GetComponent<AudioSource>().Play();
    }
}
