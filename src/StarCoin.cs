/*
 * Spins a coin and, when a Player-tagged collider enters, spawns a burst, adds one to both
 * GameManager coin counts and removes the coin.
 */
using UnityEngine;

[System.Serializable]
public class StarCoin : MonoBehaviour
{
    public	float			rotateSpeed             = 100;
    public	Transform		coinBurst;
    public	AudioClip		coinClip;
    
    void  Start (){
		
    }

    void  Update (){
        // Make the coin spin
		
        transform.Rotate(0,0,rotateSpeed * Time.deltaTime);
    }
	
    void OnTriggerEnter ( Collider other  ){
			
        if (other.gameObject.tag == "Player")
        {
            Instantiate(coinBurst, transform.position, transform.rotation);
            GameManager.coins++;
            GameManager.totalCoins++;
            Destroy(gameObject);
			
            // PlayClipAtPoint uses its own temporary source, so destroying the coin does not cut
            // the sound.
            AudioSource.PlayClipAtPoint(coinClip, transform.position, 0.7f);
        }	
    }
}
