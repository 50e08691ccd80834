/*
 * Drives one pickaxe craft row whose state is GM.userPickAx[_userItemID]. In state 0 it costs
 * gold, in state 1 it crafts from minerals, and states 2 and 3 hide the button, with only state 3
 * showing the used text. BoardUpdate reads the prices from IM.Item_CraftList[_listID] and, in
 * state 1, picks the minerals to show. Update enables the button from gold or from those mineral
 * stocks. BuyActive pays, then moves state 0 to 1 or crafts an item, and redraws.
 */
using System.Collections;
using UnityEngine;

public class Board_PickAx : MonoBehaviour
{
	public IM _IM;
	public GM _GM;
	public Soldiers _Soldiers;
	public Minerals _Minerals;
	public Menu_Char _Menu_Char;
	public UILabel _name;
	public UILabel _mnr01;
	public UISprite _mnrSprite01;
	public UILabel _mnr02;
	public UISprite _mnrSprite02;
	public UILabel _conText;
	public UIButtonExtended _Btn;
	public UILabel _btnText;
	public UISprite _btnForeground;
	public int _listID;
	public int _userItemID;
	public BigNumber _btnCost00;
	private float _btnCost01;
	private float _btnCost02;
	public GameObject _btnObj;
	public GameObject _usedTextObj;
	/// <summary>
	/// Needed amount of each of the 13 minerals in the order BoardUpdate fills them, so it needs at
	/// least 13 slots.
	/// </summary>
	public float[] _needMnr;
	/// <summary>
	/// Both are indexes into _needMnr and userMineral. A _secondMnr of 0 means no second mineral is
	/// shown.
	/// </summary>
	public int _firstMnr;
	public int _secondMnr;
	public UILabel _usedText;
	public WM _WM6;
	private bool _visChk;

	private void Start()
	{
		StartCoroutine(BoardUpdate());
	}

	private void Update()
	{
		if (_GM.userPickAx[_userItemID] == 0)
		{
			if (_GM._tempGold >= _btnCost00)
			{
				_Btn.isEnabled = true;
			}
			else
			{
				_Btn.isEnabled = false;
			}
			_btnText.text = _GM._LngScr.LocalTextDataList(617);
			_btnForeground.color = new Color(1f, 0.8039216f, 0f, 1f);
		}
		else if (_GM.userPickAx[_userItemID] == 1)
		{
			// With a single mineral, _btnCost02 is 0, so the second test only needs userMineral[0]
			// to be at least 0.
			if (_Minerals.userMineral[_firstMnr] >= _btnCost01 && _Minerals.userMineral[_secondMnr] >= _btnCost02)
			{
				_Btn.isEnabled = true;
			}
			else
			{
				_Btn.isEnabled = false;
			}
			_btnText.text = _GM._LngScr.LocalTextDataList(618);
		}
		else if (_GM.userPickAx[_userItemID] == 2)
		{
			_btnObj.SetActive(false);
			_usedTextObj.SetActive(false);
		}
		else if (_GM.userPickAx[_userItemID] == 3)
		{
			_btnObj.SetActive(false);
			_usedTextObj.SetActive(true);
		}
	}

	private void OnEnable()
	{
		StartCoroutine(BoardUpdate());
	}

	/// <summary>
	/// The whole body runs before the first yield, so every StartCoroutine call redraws the row at
	/// once.
	/// </summary>
	private IEnumerator BoardUpdate()
	{
		_name.text = _GM._LngScr.LocalTextDataList(202 + _listID);
		_usedText.text = _GM._LngScr.LocalTextDataList(615);
		_conText.text = _GM._LngScr.LocalTextDataList(616) + " : " + _GM.pickAxStatList[_userItemID] + "/" + _GM._LngScr.LocalTextDataList(12);
		_btnCost00 = _IM.Item_CraftList[_listID].WORTH_SELL;
		_needMnr[0] = _IM.Item_CraftList[_listID].STONE;
		_needMnr[1] = _IM.Item_CraftList[_listID].BRONZE;
		_needMnr[2] = _IM.Item_CraftList[_listID].IRON;
		_needMnr[3] = _IM.Item_CraftList[_listID].SILVER;
		_needMnr[4] = _IM.Item_CraftList[_listID].GOLD;
		_needMnr[5] = _IM.Item_CraftList[_listID].PLATINUM;
		_needMnr[6] = _IM.Item_CraftList[_listID].OPAL;
		_needMnr[7] = _IM.Item_CraftList[_listID].JADE;
		_needMnr[8] = _IM.Item_CraftList[_listID].RUBY;
		_needMnr[9] = _IM.Item_CraftList[_listID].EMERALD;
		_needMnr[10] = _IM.Item_CraftList[_listID].DIAMOND;
		_needMnr[11] = _IM.Item_CraftList[_listID].MITHRIL;
		_needMnr[12] = _IM.Item_CraftList[_listID].ADAMANTIUM;
		if (_GM.userPickAx[_userItemID] == 0)
		{
			_mnr01.text = _btnCost00.ToString();
			_mnrSprite02.spriteName = string.Empty;
			_mnr02.text = string.Empty;
			_btnCost02 = 0f;
		}
		else if (_GM.userPickAx[_userItemID] == 1)
		{
			// Scans the 13 needs from index 0. The first positive one becomes the first cost, a
			// later positive index found by the inner loop becomes _secondMnr, and setting i to 13
			// ends the outer scan.
			_secondMnr = 0;
			for (int i = 0; i < 13; i++)
			{
				if (_needMnr[i] > 0f)
				{
					// Mineral sprites are named by their 1-based index, so index 0 uses sprite
					// "1".
					_mnrSprite01.spriteName = (i + 1).ToString("N0");
					_mnr01.text = ((BigNumber)_needMnr[i]).ToString();
					_btnCost01 = _needMnr[i];
					_firstMnr = i;
					for (int j = i + 1; j < 13; j++)
					{
						if (_needMnr[j] > 0f)
						{
							_secondMnr = j;
							i = 13;
						}
					}
				}
			}
			// A second mineral always comes after the first, so it can never be index 0, which
			// frees 0 to mean none.
			if (_secondMnr > 0)
			{
				_mnrSprite02.spriteName = (_secondMnr + 1).ToString("N0");
				_mnr02.text = ((BigNumber)_needMnr[_secondMnr]).ToString();
				_btnCost02 = _needMnr[_secondMnr];
			}
			else if (_secondMnr == 0)
			{
				_mnrSprite02.spriteName = string.Empty;
				_mnr02.text = string.Empty;
				_btnCost02 = 0f;
			}
		}
		else
		{
			// States 2 and 3 show no costs.
			_mnrSprite01.spriteName = string.Empty;
			_mnr01.text = string.Empty;
			_mnrSprite02.spriteName = string.Empty;
			_mnr02.text = string.Empty;
		}
		yield return 0;
	}

	/// <summary>
	/// State 1 subtracts the needs, adds the item through AddItem(4, _listID), counts it in
	/// archiveData[13] and refreshes _WM6, but doesn't change the state here.
	/// </summary>
	public void BuyActive()
	{
		_GM.BtnSound();
		if (_GM.userPickAx[_userItemID] == 0 && GameData.goldCurrent >= _btnCost00)
		{
			GameData.CostGold(_btnCost00);
			_GM.userPickAx[_userItemID] = 1;
		}
		else if (_GM.userPickAx[_userItemID] == 1)
		{
			// Needs are stored as floats and truncated to int when subtracted.
			_Minerals.userMineral[_firstMnr] -= (int)_needMnr[_firstMnr];
			if (_secondMnr > 0)
			{
				_Minerals.userMineral[_secondMnr] -= (int)_needMnr[_secondMnr];
			}
			_GM.AddItem(4, _listID);
			_GM.archiveData[13]++;
			_WM6.Menu6Refresh();
		}
		// StartCoroutine can't run on an inactive object, so the redraw is skipped then.
		if (base.gameObject.activeInHierarchy)
		{
			StartCoroutine(BoardUpdate());
		}
		_GM.UIRefresh();
	}

	private void OnBecameVisible()
	{
		// Same once-per-return toggle as the mineral row. Here it reruns OnEnable, which redraws
		// the costs.
		if (_visChk)
		{
			base.gameObject.SetActive(false);
			base.gameObject.SetActive(true);
			_visChk = false;
		}
	}

	private void OnBecameInvisible()
	{
		_visChk = true;
	}
}
