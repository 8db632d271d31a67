/*
 * Runs a pre-start countdown: while timerOn is set, Update holds Movement.startGame false and
 * lowers the shared timer, and at zero it clamps the timer, stops the countdown and lets the game
 * start. OnGUI shows one of four textures for the current second.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour
{
    public	float 			startSizeX              = 0.1f;
    public	float			startSizeY              = 0.15f;
    public	float			startLocationX          = 0.7f;
    public	float			startLocationY          = 0.02f;
    public	Texture2D[]		start;
	
    /// <summary>
    /// Static, so all Timer instances share one countdown.
    /// </summary>
    public	static float	timer                   = 5.0f;
    public	static bool		timerOn                 = true;
    
    void  Update (){
        
        // Lower the timer if on
        if (timerOn)
        {
            Movement.startGame = false;
            timer -= Time.deltaTime;
        }
        // Turn the timer off when it reaches 0
        if (timer <= 0)
        {
            // Because the timer stays at 0, this branch also runs on every later frame and keeps
            // startGame true.
            timer = 0;
            timerOn = false;
            Movement.startGame = true;
        }
    }
	
    void  OnGUI (){
        
        // From 5.0 s, start[3] shows for about two seconds, then start[2], start[1] and start[0]
        // for one second each; start needs four textures.
        if ((timerOn) && (timer >= 3)) GUI.DrawTexture(new Rect(Screen.width * startLocationX,Screen.height * startLocationY,Screen.width * startSizeX, Screen.height * startSizeY), start[3] );
        if ((timerOn) && (timer < 3) && (timer >= 2)) GUI.DrawTexture(new Rect(Screen.width * startLocationX,Screen.height * startLocationY,Screen.width * startSizeX, Screen.height * startSizeY), start[2] );
        if ((timerOn) && (timer < 2) && (timer >= 1)) GUI.DrawTexture(new Rect(Screen.width * startLocationX,Screen.height * startLocationY,Screen.width * startSizeX, Screen.height * startSizeY), start[1] );
        if ((timerOn) && (timer < 1) && (timer >= 0)) GUI.DrawTexture(new Rect(Screen.width * startLocationX,Screen.height * startLocationY,Screen.width * startSizeX, Screen.height * startSizeY), start[0] );
    }
}
