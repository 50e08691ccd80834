using Xunit;

public class ShopTests
{
	private static BuyCashTemScr Popup { get { return Scene.Get<BuyCashTemScr>("Popup"); } }

	[Fact]
	public void GemItemIsBoughtThroughThePopupAndCountsDown()
	{
		Play.Start("cashCurrent=100");
		Scene.Run("Shop6 BuyActive");
		Assert.Equal("Auto Attack", Popup._nameLabel.text);
		Scene.Run("Popup BuyActive");
		Board_Shop board = Scene.Get<Board_Shop>("Shop6");
		Assert.Equal(80, GameData.cashCurrent);
		Assert.Equal("29:59", board._worth.text);
		Assert.False(board._Btn.isEnabled);
		Scene.Run("wait 1801");
		Assert.Equal(0, Play.GM.autoAtkChk);
		Assert.True(board._Btn.isEnabled);
		Assert.Equal("20", board._worth.text);
	}

	[Fact]
	public void AdBoardSignsInFirstThenPaysAndCoolsDown()
	{
		Play.Start();
		Scene.Run("Shop1 BuyActive");
		Assert.Equal(0, Play.Gold);
		Scene.Run("Shop1 BuyActive");
		Board_Shop board = Scene.Get<Board_Shop>("Shop1");
		Assert.Equal(150, Play.Gold);
		Assert.Equal("09:59", board._worth.text);
		Assert.Contains("tap ignored", Scene.Run("Shop1 BuyActive"));
		Scene.Run("wait 601");
		Scene.Run("show Shop1");
		Scene.Run("show Shop2");
		Scene.Run("show Shop1");
		Assert.True(board._Btn.isEnabled);
		Assert.Equal("Watch", board._worth.text);
	}

	[Fact]
	public void PopupRefusesWhenGemsAreShortOrTheCostIsZero()
	{
		Play.Start("cashCurrent=40");
		Scene.Run("Shop15 BuyActive");
		Assert.False(Popup.gameObject.activeSelf);
		Scene.Run("Popup BoardUpdate 2 Gold 50");
		Scene.Run("Popup BuyActive");
		Scene.Run("Popup BoardUpdate 2 Gold 0");
		Scene.Run("Popup BuyActive");
		Assert.Equal(40, GameData.cashCurrent);
		Assert.Equal(0, Play.Gold);
		Assert.True(Popup.gameObject.activeSelf);
	}

	[Fact]
	public void PopupRewardIdsGiveTheirRewards()
	{
		Play.Start("cashCurrent=1000", "menuLevList=0,0,0,1,2,3,4,5,0");
		GM gm = Play.GM;
		foreach (int id in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 14, 107 })
		{
			Scene.Run("Popup BoardUpdate " + id + " Reward 10");
			Scene.Run("Popup BuyActive");
			Assert.False(Popup.gameObject.activeSelf);
		}
		Assert.Equal(1000 - 13 * 10, GameData.cashCurrent);
		Assert.Equal(new[] { "1:", "2:0" }, new[] { gm.userItem[0].Substring(0, 2), gm.userItem[1] });
		Assert.Equal(1, gm.archiveData[7]);
		Assert.Equal(1, gm.archiveData[8]);
		Assert.Equal(1, gm.questPrs[2]);
		Assert.Equal(new[] { 0, 1, 0, 1, 0, 0, 0, 0, 1 }, Play.Levels);
		Assert.Equal("SubStorage_01", gm._AOM._subStorSpr.spriteName);
		Assert.Equal(300 + 1800 + 9000, Play.Gold);
		Assert.Equal(0.2f, gm.userNDResearch, 4);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { gm.autoAtkChk, gm.redMinerChk, gm.goldBoostChk });
		Assert.Equal(1, gm.sCraftLev[6]);
	}

	[Fact]
	public void StorePacksNeedTheStoreAndAreNeverGrantedUnpaid()
	{
		Play.Start("cashCurrent=10");
		Board_Shop pack = Scene.Get<Board_Shop>("Shop9");
		Assert.False(pack._Btn.isEnabled);
		Assert.Contains("tap ignored", Scene.Run("Shop9 BuyActive"));
		UM_InAppPurchaseManager.Client.IsConnected = true;
		Scene.Run("wait 0.1");
		Scene.Run("Shop9 BuyActive");
		Scene.Run("Shop17 BuyActive");
		Assert.Equal("Price 0", pack._worth.text);
		Assert.Equal(10, GameData.cashCurrent);
	}
}
