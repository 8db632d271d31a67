/*
 * Runs shop scene 23, pressing the ad button and stepping Host time to check when the reward
 * lands, the balance cap, and the countdown that locks the button.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void WatchedAdPays225ThenButtonWaitsForNextAd()
	{
		Play.Open(23, ("TotalCoins", 250), ("LvlToLoad", 23));
		Host.Frame();
		Play.Press("adButton");
		// One second in, no reward has arrived; by 4.5 seconds, 225 coins are added.
		Host.Wait(1f);
		Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));
		Host.Wait(3.5f);
		Assert.Equal(475, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("4:55", Play.Drawn());
		Assert.Contains("adButtonlock", Play.Drawn());
		Host.Wait(300f);
		Assert.Equal(475, PlayerPrefs.GetInt("TotalCoins"));
		Play.Press("menuButton");
		Assert.Equal(0, Host.scene);
	}

	[Fact]
	public void AdRewardStopsAtTheCapAndMenuButtonComesBack()
	{
		// 9776 plus 225 would give 10001, so both runs expect the balance held at 9999.
		foreach (int saved in new[] { 9776, 9999 })
		{
			Play.Open(23, ("TotalCoins", saved), ("LvlToLoad", 23));
			Host.Frame();
			Play.Press("adButton");
			Host.Wait(4.5f);
			Assert.Equal(9999, PlayerPrefs.GetInt("TotalCoins"));
			Assert.Contains("menuButton", Play.Drawn());
		}
	}

	[Fact]
	public void AdWaitGoesOnOutsideTheShop()
	{
		Play.Open(23);
		Host.Frame();
		Play.Press("adButton");
		Play.Press("menuButton");
		// The wait keeps running away from the shop: after 60 seconds, the reopened shop shows
		// 3:59.
		Host.Wait(60f);
		Host.Load(23);
		Host.Frame();
		Assert.Contains("3:59", Play.Drawn());
		Play.Press("adButtonlock");
		Assert.Contains("adButtonlock", Play.Drawn());
		Host.Wait(240f);
		Assert.Contains("adButton", Play.Drawn());
	}

	[Fact]
	public void MenuButtonReturnsToWorldOfLvlToLoad()
	{
		Play.Open(23, ("LvlToLoad", 12));
		Play.Press("menuButton");
		Assert.Equal(2, Host.scene);
	}
}
