/*
 * Drives one upgrade row in the character menu: it shows the row's level, price and effect text,
 * enables its buy buttons from the player's balance, and carries out purchases. The row is picked
 * by the 1-based _cID, so the shared level, cost and cap arrays in GM and Menu_Char are read at
 * _cID - 1. Rows 2 and 9 are checked against cash and handed to a separate purchase window, while
 * other rows spend gold directly. After a purchase the row calls CharRefresh and UIRefresh on GM
 * and redraws itself through BoardUpdate.
 */
using System.Collections;
using UnityEngine;

public class Board_Char : MonoBehaviour
{
	public GM _GM;
	public Menu_Char _Menu_Char;
	public UILabel _name;
	public UILabel _worth;
	public UILabel _conText;
	public UILabel _levText;
	public UIButtonExtended _Btn;
	public UILabel _btnText;
	public GameObject _Btn10;
	public GameObject _Btn100;
	public UISprite _icon;
	public int _cID;
	public string _cCONTENT;
	public int _cLIMIT;
	public bool _unlockChk;
	public UIButtonExtended _Btn10Ex;
	public UIButtonExtended _Btn100Ex;
	/// <summary>
	/// Counts the Btn10100Chk calls after the first one inside the current two-second window, and
	/// goes back to 0 when the window closes.
	/// </summary>
	public int _btnChk;
	/// <summary>
	/// True while a two-second window opened by Btn10100Chk is running. OnEnable clears it.
	/// </summary>
	public bool _consChk;
	/// <summary>
	/// Seconds left before the 10 and 100 buttons hide again. Btn10100Chk sets it to 2, and Update
	/// counts it down by RealTime.deltaTime while _Btn10 is shown.
	/// </summary>
	private float _btnTime;

	private void Start()
	{
		// Read once here and reused by every BoardUpdate. Start redraws because the first OnEnable
		// runs before Start, while this text is still unset.
		_cCONTENT = _GM._LngScr.LocalTextDataList(125 + _cID);
		_cLIMIT = (int)_Menu_Char.Menu_CharList[_cID].LEV_LIMIT;
		BoardUpdate();
	}

	private void OnEnable()
	{
		_consChk = false;
		this.BoardUpdate();
	}

	private void Update()
	{
		// Rows 2 and 9 test _tempCash and every other row tests _tempGold against charCost[_cID -
		// 1]. The activeSelf checks leave a hidden button untouched.
		if (_cID == 2)
		{
			if (_GM._tempCash >= _GM.charCost[_cID - 1])
			{
				if (_Btn.gameObject.activeSelf)
				{
					_Btn.isEnabled = true;
				}
			}
			else if (_GM._tempCash < _GM.charCost[_cID - 1] && _Btn.gameObject.activeSelf)
			{
				_Btn.isEnabled = false;
			}
		}
		else if (_cID == 9)
		{
			if (_GM._tempCash >= _GM.charCost[_cID - 1])
			{
				if (_Btn.gameObject.activeSelf)
				{
					_Btn.isEnabled = true;
				}
			}
			else if (_GM._tempCash < _GM.charCost[_cID - 1] && _Btn.gameObject.activeSelf)
			{
				_Btn.isEnabled = false;
			}
		}
		else if (_GM._tempGold >= _GM.charCost[_cID - 1])
		{
			if (_Btn.gameObject.activeSelf)
			{
				_Btn.isEnabled = true;
			}
			if (_cID == 1)
			{
				// Row 1 also switches its 10 and 100 buttons with the same gold test, even while
				// they are hidden.
				_Btn10Ex.isEnabled = true;
				_Btn100Ex.isEnabled = true;
			}
		}
		else if (_GM._tempGold < _GM.charCost[_cID - 1])
		{
			if (_Btn.gameObject.activeSelf)
			{
				_Btn.isEnabled = false;
			}
			if (_cID == 1)
			{
				_Btn10Ex.isEnabled = false;
				_Btn100Ex.isEnabled = false;
			}
		}
		// The rest of Update handles only row 1's 10-level and 100-level buttons.
		if (_cID != 1)
		{
			return;
		}
		// Below the cap, _Btn10 can appear from level 5 and _Btn100 from level 11. Either one
		// needs _btnChk above 2 inside an open window, and _Btn100 is hidden whenever _Btn10 is.
		if (_Menu_Char.menuLevList[_cID - 1] < _GM.charLevLim[_cID - 1])
		{
			if (_Menu_Char.menuLevList[_cID - 1] > 4)
			{
				if (_btnChk > 2 && _consChk)
				{
					_Btn10.SetActive(true);
				}
				if (_Btn10.activeSelf)
				{
					_btnTime -= RealTime.deltaTime;
					// Both extra buttons hide together once _btnTime drops below zero.
					if (_btnTime < 0f)
					{
						_Btn10.SetActive(false);
						_Btn100.SetActive(false);
					}
				}
			}
			if (_Menu_Char.menuLevList[_cID - 1] > 10)
			{
				if (_btnChk > 2 && _consChk)
				{
					_Btn100.SetActive(true);
				}
				if (!_Btn10.activeSelf)
				{
					_Btn100.SetActive(false);
				}
			}
		}
		else
		{
			// At or above the cap, row 1 shuts off every way of buying.
			_Btn.isEnabled = false;
			_Btn10.SetActive(false);
			_Btn100.SetActive(false);
		}
	}

	/// <summary>
	/// First resets the colors and texts that the locked branch dims or blanks, so a row that was
	/// drawn locked shows normally once unlocked. The effect line then depends on _cID.
	/// </summary>
	public void BoardUpdate()
	{
		_conText.color = new Color(1f, 1f, 1f, 1f);
		_icon.color = new Color(1f, 1f, 1f, 1f);
		_name.text = _GM._LngScr.LocalTextDataList(100 + _cID);
		_levText.text = " Lv. " + _Menu_Char.menuLevList[_cID - 1].ToString("N0");
		_btnText.text = _GM._LngScr.LocalTextDataList(3);
		_worth.text = _GM.charCost[_cID - 1].ToString();
		int level = _Menu_Char.menuLevList[_cID - 1];
		switch (_cID)
		{
		case 1:
			_conText.text = _cCONTENT + " : " + _GM.userAttack;
			break;
		case 2:
			// userNDResearch is a fraction, so 0.3 shows as 30%(+10%).
			_conText.text = _cCONTENT + " : " + (_GM.userNDResearch * 100f).ToString("N0") + "%(+10%)";
			break;
		case 3:
			_conText.text = _cCONTENT + " : " + _GM.userMiner.ToString("N0");
			break;
		case 4:
			_conText.text = _cCONTENT + " : " + _GM.userStorage.ToString("N0");
			break;
		case 9:
			// Below the cap this reads subStorageCap[level + 1], so that array needs one entry past
			// every level below the cap. For example, level 3 uses the icon "SubStorage_03".
			if (level < _GM.charLevLim[_cID - 1])
			{
				if (level == 0)
				{
					_icon.spriteName = "SubStorage_01";
				}
				else
				{
					_icon.spriteName = "SubStorage_0" + level;
				}
				_conText.text = _cCONTENT + "\n: +" + _GM.subStorageCap[level].ToString("N0") + "\n-> +" + _GM.subStorageCap[level + 1].ToString("N0");
			}
			else
			{
				// At the cap only the current bonus is shown, so subStorageCap[level + 1] isn't
				// read.
				_icon.spriteName = "SubStorage_0" + level;
				_conText.text = _cCONTENT + "\n: +" + _GM.subStorageCap[level].ToString("N0");
			}
			break;
		default:
			// Covers every id not handled above. With _unlockChk set, the button is shown, and
			// only ids 5 to 8 get a skill percentage from userSkillA[_cID - 5].
			if (_unlockChk)
			{
				_Btn.gameObject.SetActive(true);
				if (_cID >= 5 && _cID <= 8)
				{
					_conText.text = _cCONTENT + " : " + (_GM.userSkillA[_cID - 5] * 100f).ToString("N0") + "%";
				}
			}
			else
			{
				// A locked row shows text 1 and the number from skillUnlockNum[_cID - 5] with an F
				// suffix. It also blanks the price, dims the icon and hides the button.
				_conText.text = _GM._LngScr.LocalTextDataList(1) + " " + _GM.skillUnlockNum[_cID - 5].ToString("N0") + "F";
				_conText.color = new Color(1f, 0f, 0f, 1f);
				_worth.text = string.Empty;
				_levText.text = " Lv. 0";
				_name.text = "???";
				_icon.color = new Color(0.2f, 0.2f, 0.2f, 1f);
				_Btn.gameObject.SetActive(false);
			}
			break;
		}
		// A stored level above a positive cap is written back down to the cap, so level 52 with
		// cap 50 becomes 50. The button is then hidden and text 40 replaces the level. A cap of 0
		// or below skips this step.
		if (_GM.charLevLim[_cID - 1] > 0 && _Menu_Char.menuLevList[_cID - 1] >= _GM.charLevLim[_cID - 1])
		{
			_Menu_Char.menuLevList[_cID - 1] = _GM.charLevLim[_cID - 1];
			BtnHideAct();
		}
	}

	private void BtnHideAct()
	{
		_Btn.gameObject.SetActive(false);
		_levText.text = _GM._LngScr.LocalTextDataList(40);
	}

	/// <summary>
	/// Rows 9 and 2 only open window 13 and pass the price to _BuyCashTemScr with kinds 1 and 8,
	/// without changing the level here. Other rows pay from gold and gain one level, or change
	/// nothing when gold is short. The refresh calls at the end run in every case.
	/// </summary>
	public void BuyActive()
	{
		if (_cID == 9)
		{
			_GM.BtnSound();
			UIWindow.GetWindow(13).ShowAlternative();
			_GM._BuyCashTemScr.BoardUpdate(1, _name.text, (int)(float)_GM.charCost[_cID - 1]);
		}
		else if (_cID == 2)
		{
			_GM.BtnSound();
			UIWindow.GetWindow(13).ShowAlternative();
			_GM._BuyCashTemScr.BoardUpdate(8, _name.text, (int)(float)_GM.charCost[_cID - 1]);
		}
		else if (GameData.goldCurrent >= _GM.charCost[_cID - 1])
		{
			GameData.CostGold(_GM.charCost[_cID - 1]);
			_Menu_Char.menuLevList[_cID - 1]++;
			// Row 1 adds to quest progress 0 and counter 3, row 3 calls MinerManager, and rows 5
			// to 8 add to counter 5.
			switch (_cID)
			{
			case 1:
				_GM.questPrs[0]++;
				_GM.archiveData[3]++;
				break;
			case 3:
				_GM.MinerManager();
				break;
			case 5:
			case 6:
			case 7:
			case 8:
				_GM.archiveData[5]++;
				break;
			}
		}
		_GM.SendMessage("CharRefresh");
		_GM.UIRefresh();
		BoardUpdate();
	}

	/// <summary>
	/// Adds up the prices of up to 10 levels, re-reading charCost after each CharCostCalcul call.
	/// It stops at the first level the running total can't cover, or at the row's cap, and charges
	/// the sum once at the end. For example, with 100 gold and prices 30, 40, 50, it buys 2 levels
	/// for 70.
	/// </summary>
	public void Buy10()
	{
		BigNumber totalCost = 0;
		BigNumber goldCurrent = GameData.goldCurrent;
		int bought = 0;
		for (int i = 0; i < 10; i++)
		{
			totalCost += _GM.charCost[_cID - 1];
			if (totalCost <= goldCurrent && _Menu_Char.menuLevList[_cID - 1] < _GM.charLevLim[_cID - 1])
			{
				_GM.CharCostCalcul();
				_Menu_Char.menuLevList[_cID - 1]++;
				// Progress goes up once per level inside the loop here, while Buy100 adds it in
				// one step after its loop.
				_GM.questPrs[0]++;
				_GM.archiveData[3]++;
			}
			else
			{
				// Takes back the price of the level not bought so only bought levels are charged.
				totalCost -= _GM.charCost[_cID - 1];
				break;
			}
			bought++;
		}
		// Ensures zero is charged when no level was bought.
		if (bought == 0)
		{
			totalCost = 0;
		}
		GameData.CostGold(totalCost);
		_GM.UIRefresh();
		_GM.SendMessage("CharRefresh");
		BoardUpdate();
		Debug.Log(bought);
		Debug.Log(totalCost.ToString());
	}

	/// <summary>
	/// Works like Buy10 but for up to 100 levels. If every price stayed 30, then 1,000 gold would
	/// buy 33 levels for 990, and the 34th would stop the loop because 1,020 is more than 1,000.
	/// </summary>
	public void Buy100()
	{
		BigNumber totalCost = 0;
		BigNumber goldCurrent = GameData.goldCurrent;
		int bought = 0;
		for (int i = 0; i < 100; i++)
		{
			totalCost += _GM.charCost[_cID - 1];
			if (totalCost <= goldCurrent && _Menu_Char.menuLevList[_cID - 1] < _GM.charLevLim[_cID - 1])
			{
				_GM.CharCostCalcul();
				_Menu_Char.menuLevList[_cID - 1]++;
			}
			else
			{
				totalCost -= _GM.charCost[_cID - 1];
				break;
			}
			bought++;
		}
		if (bought == 0)
		{
			totalCost = 0;
		}
		GameData.CostGold(totalCost);
		// Adds the bought count to the progress counters in one step.
		_GM.questPrs[0] += bought;
		_GM.archiveData[3] += bought;
		_GM.UIRefresh();
		_GM.SendMessage("CharRefresh");
		BoardUpdate();
		Debug.Log(bought);
		Debug.Log(totalCost.ToString());
	}

	/// <summary>
	/// The first call opens a two-second window through btnConsChk and zeroes the count, and later
	/// calls inside that window add to it. Every call gives the extra buttons another 2 seconds.
	/// For example, four calls within two seconds raise _btnChk to 3, which is enough for Update to
	/// show them.
	/// </summary>
	public void Btn10100Chk()
	{
		if (!_consChk)
		{
			StartCoroutine(btnConsChk());
			_btnChk = 0;
			_btnTime = 2f;
		}
		else
		{
			_btnChk++;
			_btnTime = 2f;
		}
	}

	/// <summary>
	/// StartCoroutine runs this up to the first yield at once, so _consChk is already true when
	/// Btn10100Chk returns. After two seconds of scaled time it closes the window and clears the
	/// count.
	/// </summary>
	private IEnumerator btnConsChk()
	{
		_consChk = true;
		yield return new WaitForSeconds(2f);
		_consChk = false;
		_btnChk = 0;
		yield return 0;
	}

	private void OnBecameVisible()
	{
		// Switching the object off and on runs OnEnable again, which clears _consChk and redraws
		// the row.
		base.gameObject.SetActive(false);
		base.gameObject.SetActive(true);
	}
}
