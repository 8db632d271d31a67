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
}
