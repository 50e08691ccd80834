/*
 * Backs the cash confirmation popup. A shop board calls BoardUpdate with a reward code, a display
 * name and a price, and the popup's confirm button calls BuyActive. Cash is taken only when the
 * price is positive and covered. RewardActive then grants the reward by code and hides window 13;
 * otherwise the popup stays open.
 */
using UnityEngine;

public class BuyCashTemScr : MonoBehaviour {
	public GM _GM;
	public Menu_Char _Menu_Char;

	public UILabel _nameLabel;
	public int cost;
	public int id;

	public Board_Char _subStorBoard;
	public Board_Char _mStoneBoard;

	public MnrList _mnrList;

	public UILabel _contLabel;
	public UILabel _yesText;
	public UILabel _noText;
	
	/// <summary>
	/// Stores the pending reward code and price until BuyActive; each call replaces them.
	/// </summary>
	public void BoardUpdate (int _id, string _name, int _cost) {
		id = _id;
		_nameLabel.text = _name;
		cost = _cost;
		_contLabel.text = _GM._LngScr.LocalTextDataList (35);
		_yesText.text = _GM._LngScr.LocalTextDataList (46);
		_noText.text = _GM._LngScr.LocalTextDataList (47);
	}
	
	public void BuyActive () {
		if (cost > 0 && GameData.cashCurrent >= cost) {
			GameData.AddCash (-cost);
			RewardActive ();
		}
		
		_GM.UIRefresh ();
	}

	void RewardActive () {
		// Code 0 draws a random tier, then a random item of that tier.
		if (id == 0) {
			int _itemTier = _GM.RandomItemTier ();
			int _itemCode = _GM.RandomGetItem (_itemTier);
			_GM.AddItem (1, _itemCode);
			_GM.archiveData [7]++;
			_GM.googleAnalytics.LogEvent("use", "getComp", "totalFloor", GameData.totalFloor);
		} else if (id == 1) {
			//보급 저장고
			if (_Menu_Char.menuLevList [8] < _GM.charLevLim [8]) {
				_Menu_Char.menuLevList [8]++;
				_GM._AOM.SendMessage ("SubStorEffAct");
				_GM._AOM.SubStorSpr ();
				if (_subStorBoard.gameObject.activeInHierarchy) {
					_subStorBoard.BoardUpdate ();
				}
				_GM.SendMessage ("CharRefresh");
				_GM.SendMessage ("SaveData");
			}
		} else if (id == 2 || id == 3 || id == 14) {
			//코인 / 젬스톤
			if (id == 14) {
				// Code 14 pays rewList[4]; codes 2 and 3 pay rewList at their own index.
				GameData.AddGold (_GM.rewList [4]);
				_GM.RewText (1, _GM.rewList [4]);
			} else {
				GameData.AddGold (_GM.rewList [id]);
				_GM.RewText (1, _GM.rewList [id]);
			}
		} else if (id == 4) {
			//자동 전투
			_GM.AutoAttack (1800);
		} else if (id == 5) {
			//망치질 자동화
			_GM.RedMiner (1800);
		} else if (id == 6) {
			//스킬 초기화
			_GM.SkillReset ();
		} else if (id == 7) {
			//신성 훈장 교환
			_GM.AddItem (2, _GM.tempItemId);
			// The granted item is whatever GM.tempItemId holds when the popup is confirmed.
			_GM.questPrs [2]++;
			_GM.archiveData [8]++;
			_GM.SendMessage ("WStat");
		} else if (id == 8) {
			//화염의 양피지
			if (_Menu_Char.menuLevList [1] < _GM.charLevLim [1]) {
				// At the limit the level stays the same, but the board still refreshes and the
				// data is still saved.
				_Menu_Char.menuLevList [1]++;
			}
			if (_mStoneBoard.gameObject.activeInHierarchy) {
				_mStoneBoard.BoardUpdate ();
			}
			
			_GM.SendMessage ("CharRefresh");
			_GM.SendMessage ("SaveData");
		} else if (id == 9) {
			_GM.PremiumNDActive ();
		} else if (id == 10) {
			_GM.GoldBoost (1800);
		} else if (id >= 105 && id <= 110) {
			// 골렘 가격할인
			_GM.sCraftLev [id - 101] ++;
			// Codes 105 to 110 raise sCraftLev[4] through sCraftLev[9].
			_mnrList.BoardUpdate ();
		}


		_GM.UIRefresh ();
		// Because it is hidden here, the popup closes only after a reward has been granted.
		UIWindow.GetWindow(13).HideAlternative ();
	}
}
