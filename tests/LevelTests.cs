/*
 * Plays the level scenes that Scenes.Level builds. Each test starts a level, lets the five second
 * countdown pass, then drives tilt, touches and trigger zones. It checks the player's place, sound
 * and animation, the saved prefs and the scene that follows.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// 5.1 seconds is just past the countdown, which holds the player for five seconds.
	/// </summary>
	static Transform Start(int level)
	{
		Play.Open(level, ("TotalCoins", 250));
		Host.Wait(5.1f);
		return Play.Find("Player");
	}

	[Fact]
	public void CountdownHoldsPlayerForFiveSeconds()
	{
		Play.Open(5);
		Assert.Contains("start3", Play.Drawn());
		Host.Wait(3.5f);
		Assert.Contains("start1", Play.Drawn());
		Host.Wait(1.4f);
		Assert.Contains("start0", Play.Drawn());
		// After 4.9 seconds the player has not moved, and one second later has gone 10 to 14
		// forward.
		Assert.Equal(0f, Play.Find("Player").position.z);
		Host.Wait(1f);
		Assert.DoesNotContain("start0", Play.Drawn());
		Assert.InRange(Play.Find("Player").position.z, 10f, 14f);
	}

	[Fact]
	public void TiltSteersAndTouchJumpsThenLands()
	{
		Transform player = Start(5);
		Input.acceleration.x = 1.5f;
		Vector3 from = player.position;
		Host.Wait(1f);
		Assert.InRange((player.position - from).x, 19f, 21f);
		Host.Touch();
		Host.Wait(0.3f);
		Assert.True(player.position.y > 1f);
		Assert.Equal("jumpClip", player.GetComponent<AudioSource>().clip.name);
		Host.Wait(1f);
		// CharacterController.Move stops a fall at y = 0, so the landing can be checked for
		// exactly 0.
		Assert.Equal(0f, player.position.y);
		Assert.Equal("walkingClip", player.GetComponent<AudioSource>().clip.name);
		Assert.True(GameObject.Find("Player/bag").GetComponent<Animation>().IsPlaying("walk"));
	}

	[Fact]
	public void ZonesChangeSpeedAndJump()
	{
		Transform player = Start(5);
		Host.Enter("Fast");
		float z = player.position.z;
		Host.Wait(1f);
		// A second in Fast gives 24 to 26 forward, against 2 to 4 in Slow.
		Assert.InRange(player.position.z - z, 24f, 26f);
		Host.Enter("Slow");
		z = player.position.z;
		Host.Wait(1f);
		Assert.InRange(player.position.z - z, 2f, 4f);
		Host.Enter("Normal");
		Host.Enter("Jumpzone");
		Host.Touch();
		Host.Wait(0.5f);
		Assert.True(player.position.y > 5f);
		Host.Wait(3f);
		Host.Exit("Jumpzone");
		Host.Touch();
		Host.Wait(0.5f);
		// Inside Jumpzone a jump rises above 5; after leaving it, a jump stays below 3.
		Assert.True(player.position.y < 3f);
	}

	[Fact]
	public void LvlcompleteDancesThenSavesLevelAndOpensAwesome()
	{
		Start(7);
		Host.Enter("lvlcomplete");
		Host.Wait(1f);
		Assert.True(GameObject.Find("Player/bag").GetComponent<Animation>().IsPlaying("dance"));
		Assert.Equal((7, 0), (Host.scene, PlayerPrefs.GetInt("Lvl7")));
		Host.Wait(1.1f);
		// The dance plays for over a second before Lvl7 is saved and Awesome, build index 4,
		// opens.
		Assert.Equal((4, 1), (Host.scene, PlayerPrefs.GetInt("Lvl7")));
	}

	[Fact]
	public void Lvl2completeSavesLevelAndRespawnSavesCoin()
	{
		Start(12);
		Host.Enter("lvl2complete");
		Host.Wait(2.1f);
		Assert.Equal((4, 1), (Host.scene, PlayerPrefs.GetInt("Lvl12")));
		Start(12);
		Host.Enter("StarCoin");
		Host.Enter("Respawn");
		// Host.Enter runs one frame, and a scene requested in it loads at that frame's end, so no
		// wait is needed.
		Assert.Equal((4, 1), (Host.scene, PlayerPrefs.GetInt("Coin")));
	}

	[Fact]
	public void StarCoinCountsOnHudAndMenuButtonSavesStars()
	{
		Start(5);
		Host.Enter("StarCoin");
		Assert.NotNull(GameObject.Find("burst(Clone)"));
		// The coin is destroyed at the end of the entering frame; its burst is a "(Clone)" of the
		// prefab.
		Assert.Null(GameObject.Find("StarCoin"));
		Assert.Contains("stars1", Play.Drawn());
		Play.Press("menuButton");
		// 251 is the 250 stars that Start gives plus the one coin.
		Assert.Equal((4, 1, 251), (Host.scene, PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("TotalCoins")));
	}

	[Fact]
	public void CamerasFollowPlayerAndLookByTilt()
	{
		Transform player = Start(5), look = Play.Find("Look Camera");
		Host.Wait(3f);
		Vector3 behind = player.position - Play.Find("Main Camera").position;
		Assert.InRange(behind.z, 9f, 11f);
		// The main camera stays about 10 behind and 5 above the player.
		Assert.InRange(behind.y, -5.5f, -4.5f);
		Input.acceleration.x = 1f;
		Host.Wait(2f);
		Assert.InRange(look.eulerAngles.y, 21f, 23f);
		Input.acceleration.x = -1f;
		Host.Wait(2f);
		// A left tilt yaws about 22 degrees the other way; eulerAngles run from 0 to 360, so this
		// reads as 338.
		Assert.InRange(look.eulerAngles.y, 337f, 339f);
	}

	[Fact]
	public void SpinnerTurnsOnceEnteredAndWindSpawns()
	{
		Start(5);
		Transform spinner = Play.Find("Spinner");
		Host.Wait(1f);
		Assert.Equal(0f, spinner.eulerAngles.z);
		Host.Enter("Spinner");
		Host.Wait(1f);
		// The spinner is still until entered, then turns about 15 degrees in one second.
		Assert.InRange(spinner.eulerAngles.z, 14f, 16f);
		Host.Enter("WindZone");
		Assert.NotNull(GameObject.Find("wind(Clone)"));
	}
}
