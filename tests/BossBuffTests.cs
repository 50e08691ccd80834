using Xunit;

public class BossBuffTests
{
	private static BossBuffManager Board { get { return Scene.Get<BossBuffManager>("BossBuff"); } }

	[Fact]
	public void BuyAtTheThresholdRaisesTheLevelAndTheAttack()
	{
		Play.Start("trueBossKillCnt=20", "menuLevList=2,0,0,1,0,0,0,0,0");
		Scene.Run("BossBuff BossBuffBuy");
		Assert.Equal(1, GameData.bossBuffLv);
		Assert.Equal(20, Play.GM.userAttack.value);
		Assert.Equal("True boss kills 20/30", Board._progressTxt.text);
		Assert.Contains("tap ignored", Scene.Run("BossBuff BossBuffBuy"));
		Assert.Equal(1, GameData.bossBuffLv);
	}

	[Theory]
	[InlineData(5, 0.15f)]
	[InlineData(20, 0.25f)]
	[InlineData(1000, 1f)]
	public void TierGaugeFillsWithinTheBandOfTheKills(int kills, float fill)
	{
		Play.Start("trueBossKillCnt=" + kills);
		Assert.Equal(fill, Board.bossBuffGuageUITop.fillAmount, 4);
	}

	[Fact]
	public void ThresholdPastTheTableGrowsByTheMaxStep()
	{
		Play.Start("bossBuffLv=10", "trueBossKillCnt=550");
		Assert.Equal(550 + 100, Board._tierData);
		Assert.False(Board._bossBuffBtn.isEnabled);
	}
}
