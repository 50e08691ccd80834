/*
 * Shows and buys the next level of the storage upgrade, stored at Menu_Char.menuLevList[3]. The
 * BoardUpdate coroutine reads that level's crafting-table row, picks up to two mineral kinds with
 * a positive cost to display, and caches their indices and amounts. Update enables the button only
 * while the player holds both amounts. BuyActive deducts them, raises the level, saves, and reruns
 * the coroutine.
 */
using UnityEngine;
using System.Collections;

public class Board_Storage : MonoBehaviour {

	public IM _IM;
	public GM _GM;
	public Soldiers _Soldiers;
	public Minerals _Minerals;
	public Menu_Char _Menu_Char;
	public ItemStatData _ItemStatData;

	public UILabel _name;
	public UILabel _mnr01;
	public UISprite _mnrSprite01;
	public UILabel _mnr02;
	public UISprite _mnrSprite02;
	public UILabel _conText;
	public UILabel _levText;
	public GameObject _btnObj;
	public int lcNum;

	public int _userItemID;
	public UIButtonExtended _Btn;

	float _btnCost01;
	float _btnCost02;

	public int _sLEV;
	public int _lableChk;
	public int _wLEV;
	public float _wUpgradeX;
	public float _wCostX;

	public float[] _needMnr;
	public int _firstMnr;
	public int _secondMnr;

	/// <summary>
	/// Looks up its collaborators by object name, replacing any values assigned in the inspector,
	/// before starting the delayed refresh.
	/// </summary>
	void Start () {
		_IM = GameObject.Find ("IM").GetComponent<IM> ();
		_GM = GameObject.Find ("GM").GetComponent<GM> ();
		_Soldiers = GameObject.Find ("IM").GetComponent<Soldiers> ();
		_Minerals = GameObject.Find ("IM").GetComponent<Minerals> ();
		_Menu_Char = GameObject.Find ("IM").GetComponent<Menu_Char> ();
		_ItemStatData = GameObject.Find ("IM").GetComponent<ItemStatData> ();

		StartCoroutine (BoardUpdate ());
	}
	
	void Update () {
		if (_Minerals.userMineral [_firstMnr] >= _btnCost01 &&
		   _Minerals.userMineral [_secondMnr] >= _btnCost02) {
			_Btn.isEnabled = true;
		} else {
			_Btn.isEnabled = false;
		}

	}

	IEnumerator BoardUpdate () {
		yield return new WaitForSeconds(0.05f);
		// Row 499 + level holds the cost of the next level; for example, level 3 reads row 502.
		lcNum = 499 + _Menu_Char.menuLevList [3];

		_wLEV = _Menu_Char.menuLevList [3];
		_name.text = _GM._LngScr.LocalTextDataList (129);
		// At the level limit the level is clamped, shown as MAX, and the buy button is hidden.
		if (_Menu_Char.menuLevList[3] >= _GM.charLevLim[3]) {
			_Menu_Char.menuLevList[3] = _GM.charLevLim[3];
			_levText.text = "MAX";
			_btnObj.SetActive (false);
		} else {
			_levText.text = "Lv. " + _wLEV.ToString ();
		}
		// storageCap is indexed by level-1, so the level is expected to be at least 1.
		_conText.text = _GM._LngScr.LocalTextDataList (402) + "\n: " + _GM.storageCap[_Menu_Char.menuLevList[3]-1].ToString("N0");
		_needMnr [0] = _IM.Item_CraftList [lcNum].STONE;
		_needMnr [1] = _IM.Item_CraftList [lcNum].BRONZE;
		_needMnr [2] = _IM.Item_CraftList [lcNum].IRON;
		_needMnr [3] = _IM.Item_CraftList [lcNum].SILVER;
		_needMnr [4] = _IM.Item_CraftList [lcNum].GOLD;
		_needMnr [5] = _IM.Item_CraftList [lcNum].PLATINUM;
		_needMnr [6] = _IM.Item_CraftList [lcNum].OPAL;
		_needMnr [7] = _IM.Item_CraftList [lcNum].JADE;
		_needMnr [8] = _IM.Item_CraftList [lcNum].RUBY;
		_needMnr [9] = _IM.Item_CraftList [lcNum].EMERALD;
		_needMnr [10] = _IM.Item_CraftList [lcNum].DIAMOND;
		_needMnr [11] = _IM.Item_CraftList [lcNum].MITHRIL;
		_needMnr [12] = _IM.Item_CraftList [lcNum].ADAMANTIUM;
		// Zero means "no second mineral": a real second index is always greater than the first, so
		// it can never be 0.
		_secondMnr = 0;
		// The first positive cost becomes the first mineral. The inner loop keeps overwriting
		// _secondMnr, so it ends at the last positive index after the first, and setting i to 13
		// then ends the outer loop. Example: costs at 1, 4 and 7 give first 1 and second 7.
		for (int i = 0; i < 13; i++) {
			if (_needMnr [i] > 0) {
				// Sprite names are the mineral index plus one.
				_mnrSprite01.spriteName = (i+1).ToString();
				_mnr01.text = ((BigNumber)_needMnr [i]).ToString ();
				_btnCost01 = _needMnr [i];
				_firstMnr = i;
				for (int j = i+1; j < 13; j++) {
					if (_needMnr [j] > 0) {
						_secondMnr = j;
						i = 13;
					}
				}
			}
		}
		if (_secondMnr > 0) {
			_mnrSprite02.spriteName = (_secondMnr+1).ToString();
			_mnr02.text = ((BigNumber)_needMnr [_secondMnr]).ToString ();
			_btnCost02 = _needMnr [_secondMnr];
		} else if (_secondMnr == 0) {
			_mnrSprite02.spriteName = string.Empty;
			_mnr02.text = string.Empty;
			_btnCost02 = 0;
		}
	}
	
	/// <summary>
	/// Deducts without checking stock again; it relies on Update having disabled the button while
	/// minerals are short.
	/// </summary>
	public void BuyActive () {
		_GM.BtnSound();
		_Minerals.userMineral [_firstMnr] -= (int)_needMnr [_firstMnr];
		if (_secondMnr > 0) {
			_Minerals.userMineral [_secondMnr] -= (int)_needMnr [_secondMnr];
		}
		_Menu_Char.menuLevList [3]++;
		_GM._AOM.SendMessage ("StorEffAct");
		_GM._AOM.StorSpr ();
		_GM.questPrs[7]++;
		_GM.archiveData [12]++;

		_GM.SendMessage ("SaveData");
		StartCoroutine (BoardUpdate ());

		_GM.SendMessage ("CharRefresh");
		_GM.UIRefresh ();

	}

	/// <summary>
	/// Same re-enable toggle as the shop board, but this board refreshes only from Start and
	/// BuyActive.
	/// </summary>
	private bool _visChk = false;
	void OnBecameVisible() {
		if (_visChk) {
			gameObject.SetActive(false);
			gameObject.SetActive(true);
			_visChk = false;
		}
	}
	void OnBecameInvisible() {
		_visChk = true;
	}

}
