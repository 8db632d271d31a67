/*
 * Controls the player in a level through a CharacterController, and only while the shared
 * startGame flag is set. The character runs forward on its own, steers by device tilt and jumps on
 * any new touch. Trigger zones change speed, turn and jump strength, send the player to the
 * Awesome scene, or end the level with a dance before saving completion and coins. Start resets
 * coins, the timer and the per-level speeds. Update calls Animate before Move, so Animate sees
 * jump as it stood before this frame's Move.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Movement : MonoBehaviour
{
	[NonSerialized]
	public static int health = 1;

	public int startingHealth = 1;

	public int turnSpeed = 20;

	public float jumpSpeed = 10f;

	public float gravity = 20;

	private int forwardSpeed = 12;

	public Transform fireworkPrefab;

	public bool playDance;

	public AudioClip jumpClip;

	public AudioClip walkingClip;

	public AudioClip clappingClip;

	public bool walkPlaying;

	public int slowSpeed = 3;

	public int normalSpeed = 12;

	public int fastSpeed = 25;

	public int highJump = 30;

	public int normalJump = 10;

	public int trampJump = 30;

	public int fastTurn = 30;

	public int normalTurn = 20;

	[NonSerialized]
	public static bool jump;

	[NonSerialized]
	public static bool startGame;

	private Vector3 moveDirection = Vector3.zero;

	private GameObject bag;

	[NonSerialized]
	public static bool backFlip;

	[NonSerialized]
	public static bool spin;

	public virtual void Start()
	{
		int buildIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		int totalCoins = PlayerPrefs.GetInt("TotalCoins");
		PlayerPrefs.SetInt("Lastlvl", buildIndex);
		forwardSpeed = normalSpeed;
		jumpSpeed = normalJump;
		turnSpeed = normalTurn;
		health = startingHealth;
		Timer.timerOn = true;
		Timer.timer = 5;
		bag = GameObject.Find("Player/bag");
		PlayerPrefs.SetInt("Coin", 0);
		GameManager.coins = 0;
		GameManager.totalCoins = totalCoins;
	}

	public virtual void Update()
	{
		if (startGame)
		{
			// Staying kinematic before the game starts keeps physics from moving the player until
			// Move takes over.
			GetComponent<Rigidbody>().isKinematic = false;
			Animate();
			Move();
		}
		else
		{
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine, so the level-complete branches
	/// can wait out the dance without blocking the frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Respawn")
		{
			PlayerPrefs.SetInt("Coin", GameManager.coins);
			UnityEngine.SceneManagement.SceneManager.LoadScene("Awesome");
		}
		if (other.gameObject.name == "lvlcomplete")
		{
			// Zero forward and turn speed hold the player in place while the dance plays. The wait
			// lasts the length of the dance clip.
			forwardSpeed = 0;
			turnSpeed = 0;
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = clappingClip;
			GetComponent<AudioSource>().Play();
			playDance = true;
			yield return new WaitForSeconds(bag.GetComponent<Animation>()["dance"].length);
			playDance = false;
			if (!playDance)
			{
				PlayerPrefs.SetInt("Coin", GameManager.coins);
				SaveLvlComplete();
				UnityEngine.SceneManagement.SceneManager.LoadScene("Awesome");
			}
		}
		if (other.gameObject.name == "lvl2complete")
		{
			forwardSpeed = 0;
			turnSpeed = 0;
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = clappingClip;
			GetComponent<AudioSource>().Play();
			playDance = true;
			yield return new WaitForSeconds(bag.GetComponent<Animation>()["dance"].length);
			playDance = false;
			if (!playDance)
			{
				// As in the branch above, the saves still run because LoadScene only takes effect
				// at the end of the frame.
				UnityEngine.SceneManagement.SceneManager.LoadScene("Awesome");
				PlayerPrefs.SetInt("Coin", GameManager.coins);
				SaveLvlComplete();
			}
		}
		if (other.gameObject.tag == "Slow")
		{
			forwardSpeed = slowSpeed;
			jumpSpeed = highJump;
		}
		if (other.gameObject.tag == "Normal")
		{
			forwardSpeed = normalSpeed;
			jumpSpeed = normalJump;
			turnSpeed = normalTurn;
		}
		if (other.gameObject.tag == "Fast")
		{
			forwardSpeed = fastSpeed;
			turnSpeed = fastTurn;
		}
		// The trampoline boost lasts only while the player is inside the zone; OnTriggerExit
		// restores normalJump.
		if (other.gameObject.tag == "Jumpzone")
		{
			jumpSpeed = trampJump;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Jumpzone")
		{
			jumpSpeed = normalJump;
		}
	}

	public virtual void Move()
	{
		CharacterController characterController = GetComponent<CharacterController>();
		Vector3 result = Vector3.zero;
		// Only sideways tilt is used, clamped to a length of at most 1.
		result.x = Input.acceleration.x;
		if (result.sqrMagnitude > 1f)
		{
			result.Normalize();
		}
		if (characterController.isGrounded)
		{
			moveDirection = new Vector3(result.x, 0f, forwardSpeed);
			moveDirection = transform.TransformDirection(moveDirection);
			// Scaling x after TransformDirection applies turnSpeed in world space. A tilt of 0.5
			// with turnSpeed 20 gives a sideways speed of 10 units per second.
			moveDirection.x = moveDirection.x * turnSpeed;
			jump = false;
			if (!walkPlaying && !jump)
			{
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip = walkingClip;
				GetComponent<AudioSource>().Play();
				walkPlaying = true;
			}
			// Any touch that began this frame launches a jump at jumpSpeed. Other touches rebuild
			// the direction but keep y, so a jump set by an earlier touch in the loop survives.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					moveDirection.y = jumpSpeed;
					jump = true;
					GetComponent<AudioSource>().Stop();
					GetComponent<AudioSource>().clip = jumpClip;
					GetComponent<AudioSource>().Play();
					walkPlaying = false;
				}
				else
				{
					moveDirection = new Vector3(result.x, moveDirection.y, forwardSpeed);
					moveDirection = transform.TransformDirection(moveDirection);
					moveDirection.x = moveDirection.x * turnSpeed;
				}
			}
		}
		else
		{
			moveDirection = new Vector3(result.x, moveDirection.y, forwardSpeed);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection.x = moveDirection.x * turnSpeed;
		}
		// Gravity builds up in y each frame, and the whole vector is scaled by deltaTime. A jump
		// of 10 under gravity 20 rises for about half a second.
		moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
		characterController.Move(moveDirection * Time.deltaTime);
	}

	public virtual void Animate()
	{
		// ClampForever holds each clip on its last frame until it is stopped.
		bag.GetComponent<Animation>()["backFlip"].wrapMode = WrapMode.ClampForever;
		bag.GetComponent<Animation>()["spin"].wrapMode = WrapMode.ClampForever;
		bag.GetComponent<Animation>()["dance"].wrapMode = WrapMode.ClampForever;
		if (playDance)
		{
			bag.GetComponent<Animation>().Stop("walk");
			bag.GetComponent<Animation>().Play("dance");
		}
		// After landing, a held backflip is stopped and walking resumes.
		if (!jump && !playDance && bag.GetComponent<Animation>().IsPlaying("backFlip"))
		{
			bag.GetComponent<Animation>().Stop("backFlip");
			bag.GetComponent<Animation>().Play("walk");
		}
		else if (!jump && !playDance)
		{
			bag.GetComponent<Animation>().Play("walk");
		}
		// With neither backFlip nor spin set, a jump only stops the walk cycle.
		if (jump && !backFlip && !spin)
		{
			bag.GetComponent<Animation>().Stop("walk");
		}
		if (jump && backFlip)
		{
			bag.GetComponent<Animation>().Stop("walk");
			bag.GetComponent<Animation>().Play("backFlip");
		}
		if (jump && spin)
		{
			bag.GetComponent<Animation>().Stop("walk");
			bag.GetComponent<Animation>().Play("spin");
		}
	}

	public virtual void SaveLvlComplete()
	{
		int buildIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		// For build index 10 this gives "Lvl10", the key MainMenuGui reads to unlock the next
		// level button.
		string key = "Lvl" + buildIndex;
		PlayerPrefs.SetInt(key, 1);
	}
}
