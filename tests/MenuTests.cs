/*
 * Drives main menu scene 0 through Play, then checks saved PlayerPrefs values, the textures the
 * last GUI pass drew and the scene Host ends on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartSeedsStarsAndShopButtonOpensShop()
	{
		Play.Open(0);
		Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));
		Play.Press("shopButton");
		Assert.Equal(23, PlayerPrefs.GetInt("LvlToLoad"));
		Assert.Equal(23, Host.scene);
	}

	[Fact]
	public void World1OpensWhileWorlds2And3StayLocked()
	{
		Play.Open(0);
		// Coin digits are drawn lowest first, so 250 draws bank0, bank5, bank2.
		Assert.Equal(new[] { "bank0", "bank5", "bank2" }, Play.Drawn().Where(n => n.StartsWith("bank") && n != "bankTexture"));
		Play.Press("buttonTexture2lock");
		Play.Press("buttonTexture3lock");
		Assert.Equal(0, Host.scene);
		Play.Press("buttonTexture1");
		Assert.Equal(1, Host.scene);
	}

	[Fact]
	public void SecondStartKeepsBalanceAndWorld2OpensOnceLvl10IsBeaten()
	{
		// With startStars already saved, the balance is not reseeded to 250, and a saved Lvl10 is
		// what the test expects to unlock world 2.
		Play.Open(0, ("startStars", 1), ("TotalCoins", 105), ("Lvl10", 1));
		Assert.Equal(105, PlayerPrefs.GetInt("TotalCoins"));
		Host.Frame();
		Assert.Contains("buttonTexture3lock", Play.Drawn());
		Play.Press("buttonTexture2");
		Assert.Equal(2, Host.scene);
	}

	[Fact]
	public void BankDrawsInnerZeroButNoLeadingZeros()
	{
		Play.Open(0, ("startStars", 1), ("TotalCoins", 105));
		Assert.Equal(new[] { "bank5", "bank0", "bank1" }, Play.Drawn().Where(n => n.StartsWith("bank") && n != "bankTexture"));
	}
}
