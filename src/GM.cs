/*
 * Keeps the player's upgrade prices and stats, derived from Menu_Char's level table, along with
 * the daily quest slots, timed boosts and ad cool-downs, and persists them through PlayerPrefs.
 * Awake loads saved data, then derives prices, stats and shop rewards in dependency order and
 * writes the currency labels. Update counts down each running timer by the frame time. rewList is
 * derived from charCost[0], so ShopRewUpdate must follow CharRefresh. On quit SaveData and
 * SaveQuest write everything back, with int arrays stored as comma-separated strings.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Game manager: the player's stats and prices, the quests, the shop timers and rewards, and the
/// saved progress (LoadData in Awake, SaveData and SaveQuest on quit, all through PlayerPrefs).
/// </summary>
public class GM : MonoBehaviour
{
	public Menu_Char _Menu_Char;
	public Minerals _Minerals;
	public DailyQuests _DailyQuests;
	public Quests _Quests;
	public LngScr _LngScr;
	public AOM _AOM;
	public AdMediation _AdMediation;
	public BuyCashTemScr _BuyCashTemScr;
	public GoogleAnalyticsTracker googleAnalytics;
	public AudioSource _audio;
	public AudioClip[] _sfx;
	public UILabel _goldText;
	public UILabel _cashText;
	public UILabel _manaStoneText;
	public UILabel _rewText;
	public bool _jpnChk;
	public bool _freeChk;

	/// <summary>
	/// Copies of the currencies taken in UIRefresh.
	/// </summary>
	public BigNumber _tempGold;
	public int _tempCash;
	public BigNumber userAttack;
	public float userNDResearch;
	public int userMiner;
	public int userStorage;
	/// <summary>
	/// Stats of rows 5 to 8, from Player1stCalcul.
	/// </summary>
	public float[] userSkillA = new float[4];
	/// <summary>
	/// Index row - 1; CharRefresh sets COST + COST_X * level, e.g. 10 + 5 * 3 = 25.
	/// </summary>
	public BigNumber[] charCost = new BigNumber[9];
	public int[] charLevLim = new int[9];
	public int[] skillUnlockNum = { 10, 20, 30, 40 };
	/// <summary>
	/// Indexed by the storage row level minus 1, so levels 1 to 5 give 100 to 1600.
	/// </summary>
	public int[] storageCap = { 100, 200, 400, 800, 1600 };
	public int[] subStorageCap = { 0, 50, 100, 200, 400, 800 };
	public int premiumND;

	public int[] userPickAx = new int[3];
	public int[] pickAxStatList = { 5, 12, 30 };
	public int[] sCraftLev = new int[10];
	public int tempItemId;
	public List<string> userItem = new List<string>();

	public string questDay;
	public int[] questID = new int[3];
	public int[] questPrs = new int[8];
	public int[] compChk = new int[8];
	/// <summary>
	/// Sized Count + 1 so quest IDs 1..Count index it directly.
	/// </summary>
	public int[] questCompChk;
	public int[] archiveData = new int[15];
	public string[] archiveName = new string[15];

	public int[] shopPay = { 0, 0, 10, 50, 0, 20, 20, 30, 0, 0, 0, 0, 0, 0, 200, 20, 0, 0 };
	/// <summary>
	/// Multipliers of row 1's price: charCost[0] of 40 gives rewList 200, 200, 400, 2400, 12000.
	/// </summary>
	public int[] rewX = { 5, 5, 10, 60, 300 };
	public BigNumber[] rewList = new BigNumber[5];
	public float adCoolTime = 600f;
	public int[] adCoolChk = new int[2];
	public float[] adCoolLeftTime = new float[2];
	/// <summary>
	/// Each Chk is 1 while its timer runs; CountDown clears it at zero.
	/// </summary>
	public int autoAtkChk;
	public float autoAtkLeftTime;
	public int redMinerChk;
	public float redMinerLeftTime;
	public int goldBoostChk;
	public float goldBoostLeftTime;

	public int floorLimit = 100;
	public int[] truebossTierData = { 10, 30, 60, 100, 150, 210, 280, 360, 450, 550 };
	public int trueBossTierMaxData = 100;
	public int trueBossBuffX = 10;

	private void Awake()
	{
		// Loaded levels must be in place before the prices and stats below use them.
		LoadData();
		for (int i = 0; i < charLevLim.Length; i++)
		{
			charLevLim[i] = _Menu_Char.Menu_CharList[i + 1].LEV_LIMIT;
		}
		foreach (QuestData quest in _Quests.QuestHouseList.Values)
		{
			// Texts 700 + type, stored by quest type, which must stay below 15.
			archiveName[quest.type] = _LngScr.LocalTextDataList(700 + quest.type);
		}
		MinerManager();
		CharRefresh();
		ShopRewUpdate();
		UIRefresh();
	}

	private void Update()
	{
		for (int i = 0; i < adCoolChk.Length; i++)
		{
			CountDown(ref adCoolChk[i], ref adCoolLeftTime[i]);
		}
		CountDown(ref autoAtkChk, ref autoAtkLeftTime);
		CountDown(ref redMinerChk, ref redMinerLeftTime);
		CountDown(ref goldBoostChk, ref goldBoostLeftTime);
	}

	private void CountDown(ref int chk, ref float leftTime)
	{
		// A remaining 0.05 with a 0.1 frame becomes 0 and the flag drops to 0.
		if (chk == 1)
		{
			leftTime -= Time.deltaTime;
			if (leftTime <= 0f)
			{
				leftTime = 0f;
				chk = 0;
			}
		}
	}

	private void OnApplicationQuit()
	{
		SaveData();
		SaveQuest();
	}

	public void UIRefresh()
	{
		_tempGold = GameData.goldCurrent;
		_tempCash = GameData.cashCurrent;
		_goldText.text = GameData.goldCurrent.ToString();
		_cashText.text = GameData.cashCurrent.ToString("N0");
		_manaStoneText.text = GameData.manaStone.ToString("N0");
	}

	public void BtnSound()
	{
		SfxPlay(0);
	}

	public void SfxPlay(int num)
	{
		_audio.PlayOneShot(_sfx[num]);
	}

	/// <summary>type 0 gems, 1 gold, 2 mana stones.</summary>
	public void RewText(int type, BigNumber amount)
	{
		// Text id 22 + type, so gold reads text 23.
		_rewText.text = "+" + amount + " " + _LngScr.LocalTextDataList(22 + type);
	}

	public void CharRefresh()
	{
		for (int i = 0; i < charCost.Length; i++)
		{
			charCost[i] = CharCost(i, _Menu_Char.menuLevList[i]);
		}
		Player1stCalcul();
	}

	/// <summary>Row 1's price for the level after the current one.</summary>
	public void CharCostCalcul()
	{
		// Looks one level ahead, e.g. level 3 prices level 4.
		charCost[0] = CharCost(0, _Menu_Char.menuLevList[0] + 1);
	}

	private BigNumber CharCost(int row, int level)
	{
		// Rows are 0-based here, table keys 1-based.
		Menu_CharData data = _Menu_Char.Menu_CharList[row + 1];
		return data.COST + data.COST_X * level;
	}

	private float Stat(int row)
	{
		// Row is the table key, its level sits at row - 1: STAT 2.5 at level 4 gives 10.
		return _Menu_Char.Menu_CharList[row].STAT * _Menu_Char.menuLevList[row - 1];
	}

	public void Player1stCalcul()
	{
		// Each boss buff level adds trueBossBuffX, 10, to attack.
		userAttack = Stat(1) + TrueBossBuff(GameData.bossBuffLv);
		userNDResearch = Stat(2) + (premiumND == 1 ? 0.1f : 0f);
		// A storage level of 0 would index -1 and throw; Menu_Char starts it at 1.
		userStorage = storageCap[_Menu_Char.menuLevList[3] - 1];
		for (int k = 0; k < userSkillA.Length; k++)
		{
			userSkillA[k] = Stat(5 + k);
		}
	}

	public void MinerManager()
	{
		userMiner = _Menu_Char.menuLevList[2];
	}

	private void WStat()
	{
		Player1stCalcul();
	}

	public void ShopRewUpdate()
	{
		for (int i = 0; i < rewList.Length; i++)
		{
			rewList[i] = charCost[0] * rewX[i];
		}
	}

	public void ADCoolStart(int slot)
	{
		adCoolChk[slot] = 1;
		adCoolLeftTime[slot] = adCoolTime;
	}

	public void AutoAttack(int seconds)
	{
		autoAtkChk = 1;
		autoAtkLeftTime = seconds;
	}

	public void RedMiner(int seconds)
	{
		redMinerChk = 1;
		redMinerLeftTime = seconds;
	}

	public void GoldBoost(int seconds)
	{
		goldBoostChk = 1;
		goldBoostLeftTime = seconds;
	}

	public void SkillReset()
	{
		// Indices 4 to 7 are rows 5 to 8, the rows userSkillA reads.
		for (int i = 4; i < 8; i++)
		{
			_Menu_Char.menuLevList[i] = 0;
		}
		CharRefresh();
	}

	public void PremiumNDActive()
	{
		premiumND = 1;
		// Saved at once, not only on quit.
		PlayerPrefs.SetInt("premiumND", premiumND);
		CharRefresh();
	}

	/// <summary>1 + the thresholds of truebossTierData that the kills reach, at most 10.</summary>
	public int TrueBossTier()
	{
		int tier = 1;
		foreach (int kills in truebossTierData)
		{
			if (GameData.trueBossKillCnt >= kills)
			{
				tier++;
			}
		}
		// 35 kills pass 10 and 30 for tier 3; all ten thresholds give 11, cut to 10.
		return System.Math.Min(tier, 10);
	}

	public int TrueBossBuff(int lv)
	{
		return lv * trueBossBuffX;
	}

	public int RandomItemTier()
	{
		// The integer Random.Range excludes its maximum, so tiers are 1 to 3 and RandomGetItem(2)
		// gives 201 to 209.
		return Random.Range(1, 4);
	}

	public int RandomGetItem(int tier)
	{
		return tier * 100 + Random.Range(1, 10);
	}

	/// <summary>type 1 equipment, 2 medal item, 4 pickaxe.</summary>
	public void AddItem(int type, int code)
	{
		// Stored as "type:code", e.g. "4:102".
		userItem.Add(type + ":" + code);
	}

	/// <summary>
	/// Saved state, or the defaults where none is saved. On a new day the daily quest slots are
	/// drawn again, with no progress and nothing claimed.
	/// </summary>
	public void LoadData()
	{
		// Missing keys leave 0, the PlayerPrefs default for GetInt and the "0" given for gold.
		GameData.goldCurrent = BigNumber.Parse(PlayerPrefs.GetString("goldCurrent", "0"));
		GameData.cashCurrent = PlayerPrefs.GetInt("cashCurrent");
		GameData.manaStone = PlayerPrefs.GetInt("manaStone");
		GameData.trueBossKillCnt = PlayerPrefs.GetInt("trueBossKillCnt");
		GameData.bossBuffLv = PlayerPrefs.GetInt("bossBuffLv");
		GameData.totalFloor = PlayerPrefs.GetInt("totalFloor");
		premiumND = PlayerPrefs.GetInt("premiumND");
		LoadInts("menuLevList", _Menu_Char.menuLevList);
		LoadInts("userMineral", _Minerals.userMineral);
		LoadInts("userPickAx", userPickAx);
		LoadInts("sCraftLev", sCraftLev);
		LoadInts("archiveData", archiveData);
		// Appends to the current list; an empty saved string adds nothing.
		userItem.AddRange(PlayerPrefs.GetString("userItem").Split(',', System.StringSplitOptions.RemoveEmptyEntries));
		questCompChk = new int[_Quests.QuestHouseList.Count + 1];
		foreach (int id in _Quests.QuestHouseList.Keys)
		{
			// For id 3 the key is "questCompChk3".
			questCompChk[id] = PlayerPrefs.GetInt("questCompChk" + id.ToString("N0"));
		}
		// The local date, compared with the saved questDay so progress is restored only on the
		// same day.
		questDay = System.DateTime.Now.ToString("yyyyMMdd");
		if (PlayerPrefs.GetString("questDay") == questDay)
		{
			LoadInts("questID", questID);
			LoadInts("questPrs", questPrs);
			LoadInts("compChk", compChk);
		}
		else
		{
			// Draws three different IDs without replacement; fewer than three daily quests makes
			// ids[pick] throw.
			List<int> ids = new List<int>(_DailyQuests.DailyQuestList.Keys);
			for (int i = 0; i < questID.Length; i++)
			{
				int pick = Random.Range(0, ids.Count);
				questID[i] = ids[pick];
				ids.RemoveAt(pick);
			}
			System.Array.Clear(questPrs);
			System.Array.Clear(compChk);
		}
	}

	public void SaveData()
	{
		// Invariant culture keeps the saved text readable by BigNumber.Parse whatever the current
		// culture is.
		PlayerPrefs.SetString("goldCurrent", GameData.goldCurrent.value.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt("cashCurrent", GameData.cashCurrent);
		PlayerPrefs.SetInt("manaStone", GameData.manaStone);
		PlayerPrefs.SetInt("trueBossKillCnt", GameData.trueBossKillCnt);
		PlayerPrefs.SetInt("bossBuffLv", GameData.bossBuffLv);
		PlayerPrefs.SetInt("totalFloor", GameData.totalFloor);
		PlayerPrefs.SetInt("premiumND", premiumND);
		SaveInts("menuLevList", _Menu_Char.menuLevList);
		SaveInts("userMineral", _Minerals.userMineral);
		SaveInts("userPickAx", userPickAx);
		SaveInts("sCraftLev", sCraftLev);
		SaveInts("archiveData", archiveData);
		PlayerPrefs.SetString("userItem", string.Join(",", userItem));
	}

	public void SaveQuest()
	{
		// Saving the day lets the next LoadData restore these slots on the same date.
		PlayerPrefs.SetString("questDay", questDay);
		SaveInts("questID", questID);
		SaveInts("questPrs", questPrs);
		SaveInts("compChk", compChk);
	}

	/// <summary>An int array is saved as one comma-separated value.</summary>
	private void LoadInts(string key, int[] values)
	{
		// A missing key splits to one empty entry, which is skipped; saved "3,,5" into four slots
		// sets only slots 0 and 2, and extra saved values are ignored.
		string[] saved = PlayerPrefs.GetString(key).Split(',');
		for (int i = 0; i < values.Length && i < saved.Length; i++)
		{
			if (saved[i] != string.Empty)
			{
				values[i] = int.Parse(saved[i]);
			}
		}
	}

	private void SaveInts(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}
}
