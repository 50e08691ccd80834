/// <summary>
/// The player's currencies and boss progress. GM loads and saves them.
/// </summary>
public static class GameData
{
	public static BigNumber goldCurrent;
	public static int cashCurrent;
	public static int manaStone;
	public static int trueBossKillCnt;
	public static int bossBuffLv;
	public static int totalFloor;

	public static void AddGold(BigNumber value)
	{
		goldCurrent += value;
	}

	public static void CostGold(BigNumber value)
	{
		goldCurrent -= value;
	}

	public static void AddCash(int value)
	{
		cashCurrent += value;
	}

	public static void AddManaStone(int value)
	{
		manaStone += value;
	}

	public static void AddBossBuffLv(int value)
	{
		bossBuffLv += value;
	}
}
