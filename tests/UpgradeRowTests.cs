using Xunit;

public class UpgradeRowTests
{
	[Fact]
	public void GoldBuyRaisesLevelTakesGoldAndRaisesPrice()
	{
		Play.Start("goldCurrent=100");
		Scene.Run("Char1 BuyActive");
		Assert.Equal(1, Play.Levels[0]);
		Assert.Equal(70, Play.Gold);
		Assert.Equal("40", Scene.Get<Board_Char>("Char1")._worth.text);
	}

	[Fact]
	public void BulkBuyChargesOnlyTheLevelsTheGoldCovers()
	{
		Play.Start("goldCurrent=100");
		Scene.Get<Board_Char>("Char1").Buy10();
		Assert.Equal(2, Play.Levels[0]);
		Assert.Equal(30, Play.Gold);
		Play.Start("goldCurrent=1000000", "menuLevList=995,0,0,1,0,0,0,0,0");
		Scene.Get<Board_Char>("Char1").Buy10();
		Assert.Equal(1000, Play.Levels[0]);
		Assert.Equal(1000000 - 50000, Play.Gold);
	}

	[Fact]
	public void TooLittleGoldTurnsTheButtonOffAndTheTapDoesNothing()
	{
		Play.Start("goldCurrent=29");
		Assert.Contains("tap ignored", Scene.Run("Char1 BuyActive"));
		Assert.False(Scene.Get<Board_Char>("Char1")._Btn.isEnabled);
		Assert.Equal(0, Play.Levels[0]);
	}

	[Fact]
	public void PremiumRowsBuyThroughThePopup()
	{
		Play.Start("cashCurrent=100");
		Scene.Run("Char9 BuyActive");
		Assert.Equal(20, Scene.Get<BuyCashTemScr>("Popup").cost);
		Scene.Run("Popup BuyActive");
		Assert.Equal(1, Play.Levels[8]);
		Assert.Equal(80, GameData.cashCurrent);
		Assert.Equal("SubStorage_01", Play.GM._AOM._subStorSpr.spriteName);
		Assert.False(Scene.Get<BuyCashTemScr>("Popup").gameObject.activeSelf);
		Scene.Run("Char2 BuyActive");
		Scene.Run("Popup BuyActive");
		Assert.Equal(1, Play.Levels[1]);
		Assert.Equal(30, GameData.cashCurrent);
	}

	[Fact]
	public void BulkButtonsShowAfterFourQuickTapsByLevelAndHideTwoSecondsLater()
	{
		Play.Start("goldCurrent=10000", "menuLevList=5,0,0,1,0,0,0,0,0");
		Board_Char row = Scene.Get<Board_Char>("Char1");
		for (int i = 0; i < 4; i++)
		{
			Scene.Run("Char1 Btn10100Chk");
		}
		Assert.True(row._Btn10.activeSelf);
		Assert.False(row._Btn100.activeSelf);
		Scene.Run("Char1 Buy10");
		Assert.Equal(15, Play.Levels[0]);
		Scene.Run("wait 2");
		Assert.False(row._Btn10.activeSelf);
		for (int i = 0; i < 4; i++)
		{
			Scene.Run("Char1 Btn10100Chk");
		}
		Assert.True(row._Btn100.activeSelf);
		Scene.Run("Char1 Buy100");
		Assert.Equal(42, Play.Levels[0]);
		Assert.Equal(10000 - 1250 - 8370, Play.Gold);
	}

	[Fact]
	public void LockedSkillRowsShowTheirFloorAndCappedRowsShowMax()
	{
		Play.Start("totalFloor=15", "menuLevList=0,0,0,1,0,0,0,0,5");
		Assert.True(Scene.Get<Board_Char>("Char5")._Btn.gameObject.activeSelf);
		Board_Char locked = Scene.Get<Board_Char>("Char6");
		Assert.Equal("Unlocks at 20F", locked._conText.text);
		Assert.False(locked._Btn.gameObject.activeSelf);
		Board_Char capped = Scene.Get<Board_Char>("Char9");
		Assert.Equal("MAX", capped._levText.text);
		Assert.False(capped._Btn.gameObject.activeSelf);
	}
}
