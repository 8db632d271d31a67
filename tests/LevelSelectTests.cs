using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	/// <summary>
	/// The frame between the presses lets a GUI pass draw the cost window, so its accept button is
	/// on the screen.
	/// </summary>
	static void Buy(string button)
	{
		Play.Press(button);
		Host.Frame();
		Play.Press("buttonAccept");
	}

	[Fact]
	public void World1AcceptCountsDownSavesAndOpensLevel()
	{
		// Lvl5 set to 1 stands for level 5 being beaten, which unlocks the second button of world
		// 1.
		Play.Open(1, ("TotalCoins", 250), ("Lvl5", 1));
		Play.Press("buttonTexture2");
		Host.Frame();
		Assert.Contains("costGraphic", Play.Drawn());
		Play.Press("buttonAccept");
		Host.Wait(0.5f);
		// Half a second after accepting, nothing has changed yet. By 2.5 seconds the 75 star cost
		// is taken (250 to 175) and scene 6 is open.
		Assert.Equal((1, 250), (Host.scene, PlayerPrefs.GetInt("TotalCoins")));
		Host.Wait(2f);
		Assert.Equal((6, 175), (Host.scene, PlayerPrefs.GetInt("TotalCoins")));
	}

	[Fact]
	public void World1FirstLevelIsFreeWithItsOwnCostPicture()
	{
		Play.Open(1, ("TotalCoins", 0));
		Play.Press("buttonTexture1");
		Host.Frame();
		Assert.Contains("lvlOneCost", Play.Drawn());
		Play.Press("buttonAccept");
		Host.Wait(0.5f);
		// The first level costs nothing: scene 5 opens within half a second and TotalCoins stays
		// 0.
		Assert.Equal((5, 0), (Host.scene, PlayerPrefs.GetInt("TotalCoins")));
	}

	[Fact]
	public void World2AcceptPays100AndOpensLevel11()
	{
		Play.Open(2, ("TotalCoins", 250));
		Buy("buttonTexture1");
		Host.Wait(2f);
		Assert.Equal((11, 150), (Host.scene, PlayerPrefs.GetInt("TotalCoins")));
	}

	[Fact]
	public void World3OpensLevel19OnceLevel18IsBeaten()
	{
		Play.Open(3, ("TotalCoins", 250), ("Lvl18", 1));
		Buy("buttonTexture3");
		Host.Wait(2f);
		Assert.Equal((19, 150), (Host.scene, PlayerPrefs.GetInt("TotalCoins")));
	}

	[Fact]
	public void LockedButtonIgnoresClick()
	{
		Play.Open(3, ("TotalCoins", 250));
		Play.Press("buttonTexture3lock");
		Host.Frame();
		Assert.DoesNotContain("buttonAccept", Play.Drawn());
	}

	[Fact]
	public void TooFewStarsOpensShopWithoutSpending()
	{
		Play.Open(2, ("TotalCoins", 95));
		Buy("buttonTexture1");
		// 95 stars are short of the 100 cost, so the shop (scene 23) opens with LvlToLoad set to
		// 11 and no stars spent.
		Assert.Equal((23, 11, 95), (Host.scene, PlayerPrefs.GetInt("LvlToLoad"), PlayerPrefs.GetInt("TotalCoins")));
	}

	[Fact]
	public void DeclineClosesWindowAndSpendsNothing()
	{
		Play.Open(1, ("TotalCoins", 250), ("Lvl5", 1));
		Play.Press("buttonTexture2");
		Host.Frame();
		Play.Press("buttonDecline");
		Host.Wait(1f);
		Assert.DoesNotContain("buttonAccept", Play.Drawn());
		Assert.Equal((1, 250), (Host.scene, PlayerPrefs.GetInt("TotalCoins")));
		Play.Press("menuButton");
		Assert.Equal(0, Host.scene);
	}
}
