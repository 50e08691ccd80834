/*
 * Drives one shop entry chosen by _ID. BoardUpdate fills the name, description, price and level
 * labels from GM's localized text and price tables, or from the in-app purchase catalog. Update
 * checks cooldowns, timed effects and the store connection every frame to toggle the button and
 * show countdowns. BuyActive sends a click to an ad, a store purchase, an external store page, or
 * the cash confirmation popup. Cash items spend nothing here: they load BuyCashTemScr with a
 * reward code and price and open window 13, which that script hides after granting the reward.
 */
using UnityEngine;

public class Board_Shop : MonoBehaviour {
	public GM _GM;
	public Menu_Char _Menu_Char;
	public UILabel _name;
	public UILabel _worth;
	public UILabel _conText;
	public UILabel _levText;
	public UIButtonExtended _Btn;
	public UILabel _btnText;
	/// <summary>
	/// Selects the entry; 1 to 18 are handled. shopPay and adCoolChk are indexed with _ID-1, so an
	/// entry's price sits at shopPay[_ID-1].
	/// </summary>
	public int _ID;
	public string _NameText;
	public string _ContentText;
	public int _type;

	/// <summary>
	/// Holds a countdown packed as minutes*100 + seconds, so the "00:00" format prints it as mm:ss.
	/// </summary>
	public float _leftTime;
	/// <summary>
	/// Store product set by BoardUpdate for _ID 9 to 13 and read by BuyActive, so BoardUpdate must
	/// run before a purchase.
	/// </summary>
	string _productId;
	
	void Start () {
		_Btn.isEnabled = true;
		BoardUpdate ();
	}
	
	void OnEnable () {
		BoardUpdate ();
	}

	/// <summary>
	/// Ad entries are only disabled here while cooling down; BoardUpdate turns them back on.
	/// Entries 6, 7 and 16 switch back to their price as soon as their timer flag clears.
	/// </summary>
	void Update () {
		if (_ID == 1 || _ID == 2) {
			if (_GM.adCoolChk [_ID-1] == 1) {

				_Btn.isEnabled = false;

				// Example: 125 seconds left gives (int)(125/60)*100 + 125%60 = 205, printed as
				// 02:05.
				_leftTime = (int)(_GM.adCoolLeftTime [_ID-1] / 60) * 100 + _GM.adCoolLeftTime [_ID-1] % 60;
				_worth.text = ((int)_leftTime).ToString("00:00");
			}
		} else if (_ID == 6) {
			if (_GM.autoAtkChk == 1) {
				_Btn.isEnabled = false;
				_leftTime = (int)(_GM.autoAtkLeftTime / 60) * 100 + _GM.autoAtkLeftTime % 60;
				_worth.text = ((int)_leftTime).ToString("00:00");
			} else {
				_Btn.isEnabled = true;
				_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			}
		} else if (_ID == 7) {
			if (_GM.redMinerChk == 1) {
				_Btn.isEnabled = false;
				_leftTime = (int)(_GM.redMinerLeftTime / 60) * 100 + _GM.redMinerLeftTime % 60;
				_worth.text = ((int)_leftTime).ToString("00:00");
			} else {
				_Btn.isEnabled = true;
				_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			}
		} else if (_ID == 8) {
			// Entry 8's price label is written only here, not in BoardUpdate, and a price of zero
			// makes it unbuyable.
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			if (_GM.shopPay [_ID-1] == 0) {
				_Btn.isEnabled = false;
			} else {
				_Btn.isEnabled = true;
			}
		} else if (_ID >= 9 && _ID <= 14) {
			// Store items can be bought only while the purchase client is connected; entries 17
			// and 18 are not rechecked here.
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_Btn.isEnabled = true;
			} else {
				_Btn.isEnabled = false;
			}
		} else if (_ID == 16) {
			if (_GM.goldBoostChk == 1) {
				_Btn.isEnabled = false;
				_leftTime = (int)(_GM.goldBoostLeftTime / 60) * 100 + _GM.goldBoostLeftTime % 60;
				_worth.text = ((int)_leftTime).ToString("00:00");
			} else {
				_Btn.isEnabled = true;
				_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			}
		}
	}


	/// <summary>
	/// Fills the labels for the current _ID. It runs from Start, from OnEnable, and after each
	/// BuyActive.
	/// </summary>
	void BoardUpdate () {
		if (_ID == 1) {
			_name.text = _GM._LngScr.LocalTextDataList (507);
			_conText.text = _GM._LngScr.LocalTextDataList (510) + " : " + _GM.rewList[0].ToString();
			_worth.text = _GM._LngScr.LocalTextDataList (509);
			_levText.text = string.Empty;

			// Mediation runs before readiness is read, so the button reflects the state mediation
			// leaves behind. During a cooldown the button and label are left to Update.
			_GM._AdMediation.AdMediator ();
			// With _jpnChk each ad entry reads its own _adState slot; otherwise both entries share
			// _adReady.
			if (_GM._jpnChk) {
				if (_GM.adCoolChk [_ID-1] != 1) {
					_Btn.isEnabled = _GM._AdMediation._adState [0];
					if (_GM._AdMediation._adState [0]) {
						_worth.text = _GM._LngScr.LocalTextDataList (546);
					} else {
						_worth.text = _GM._LngScr.LocalTextDataList (545);
					}
				}
			} else {
				if (_GM.adCoolChk [_ID - 1] != 1) {
					_Btn.isEnabled = _GM._AdMediation._adReady;
					if (_GM._AdMediation._adReady) {
						_worth.text = _GM._LngScr.LocalTextDataList (546);
					} else {
						_worth.text = _GM._LngScr.LocalTextDataList (545);
					}
				}
			}
		} else if (_ID == 2) {
			_name.text = _GM._LngScr.LocalTextDataList (508);
			_conText.text = _GM._LngScr.LocalTextDataList (511) + " : " + _GM.rewList[1].ToString();
			_worth.text = _GM._LngScr.LocalTextDataList (509);
			_levText.text = string.Empty;

			_GM._AdMediation.AdMediator ();
			if (_GM._jpnChk) {
				if (_GM.adCoolChk [_ID-1] != 1) {
					_Btn.isEnabled = _GM._AdMediation._adState [1];
					if (_GM._AdMediation._adState [1]) {
						_worth.text = _GM._LngScr.LocalTextDataList (546);
					} else {
						_worth.text = _GM._LngScr.LocalTextDataList (545);
					}
				}
			} else {
				if (_GM.adCoolChk [_ID - 1] != 1) {
					_Btn.isEnabled = _GM._AdMediation._adReady;
					if (_GM._AdMediation._adReady) {
						_worth.text = _GM._LngScr.LocalTextDataList (546);
					} else {
						_worth.text = _GM._LngScr.LocalTextDataList (545);
					}
				}
			}
		} else if (_ID == 3) {
			_name.text = _GM._LngScr.LocalTextDataList (513);
			_conText.text = _GM._LngScr.LocalTextDataList (513) + " : " + _GM.rewList[2].ToString();
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			_levText.text = string.Empty;
		} else if (_ID == 4) {
			_name.text = _GM._LngScr.LocalTextDataList (515);
			_conText.text = _GM._LngScr.LocalTextDataList (513) + " : " + _GM.rewList[3].ToString();
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			_levText.text = string.Empty;
		} else if (_ID == 5) {
			_name.text = _GM._LngScr.LocalTextDataList (547);
			_conText.text = _GM._LngScr.LocalTextDataList (549);
			_worth.text = _GM._LngScr.LocalTextDataList (547);
			_levText.text = string.Empty;
		} else if (_ID == 6) {
			_name.text = _GM._LngScr.LocalTextDataList (517);
			_conText.text = _GM._LngScr.LocalTextDataList (521) + " : 30" + _GM._LngScr.LocalTextDataList (505);
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			_levText.text = string.Empty;
		} else if (_ID == 7) {
			_name.text = _GM._LngScr.LocalTextDataList (518);
			_conText.text = _GM._LngScr.LocalTextDataList (522) + " : 30" + _GM._LngScr.LocalTextDataList (505);
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			_levText.text = string.Empty;
		} else if (_ID == 8) {
			_name.text = _GM._LngScr.LocalTextDataList (519);
			_conText.text = _GM._LngScr.LocalTextDataList (523);
			_levText.text = string.Empty;
		} else if (_ID == 9) {
			// _jpnChk selects a separate product ID for each cash pack, together with the matching
			// displayed amount and bonus percentage.
			if (_GM._jpnChk) {
				_productId = "CASH_01_JPN";
				_levText.text = string.Empty;
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 120";
			} else {
				_productId = "CASH_01";
				_levText.text = string.Empty;
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 100";
			}
			_name.text = _GM._LngScr.LocalTextDataList (512);
			// Without a connection the price label keeps its previous text.
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById(_productId).ActualPriceValue.ToString("N0");
			}
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		} else if (_ID == 10) {
			if (_GM._jpnChk) {
				_productId = "CASH_03_JPN";
				_levText.text = "5%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 504";
			} else {
				_productId = "CASH_02";
				_levText.text = "20%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 600";
			}
			_name.text = _GM._LngScr.LocalTextDataList (512);
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById(_productId).ActualPriceValue.ToString("N0");
			}
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		} else if (_ID == 11) {
			if (_GM._jpnChk) {
				_productId = "CASH_04_JPN";
				_levText.text = "10%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 1,056";
			} else {
				_productId = "CASH_03";
				_levText.text = "25%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 1,300";
			}
			_name.text = _GM._LngScr.LocalTextDataList (512);
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById(_productId).ActualPriceValue.ToString("N0");
			}
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		} else if (_ID == 12) {
			if (_GM._jpnChk) {
				_productId = "CASH_05_JPN";
				_levText.text = "15%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 3,450";
			} else {
				_productId = "CASH_04";
				_levText.text = "30%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 4,200";
			}
			_name.text = _GM._LngScr.LocalTextDataList (512);
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById(_productId).ActualPriceValue.ToString("N0");
			}
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		} else if (_ID == 13) {
			if (_GM._jpnChk) {
				_productId = "CASH_07_JPN";
				_levText.text = "20%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 11,760";
			} else {
				_productId = "CASH_05";
				_levText.text = "50%";
				_conText.text = _GM._LngScr.LocalTextDataList (512) + "\n: 19,980";
			}
			_name.text = _GM._LngScr.LocalTextDataList (512);
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById(_productId).ActualPriceValue.ToString("N0");
			}
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		} else if (_ID == 14) {
			_name.text = _GM._LngScr.LocalTextDataList (548);
			_conText.text = "모든 광고를 제거합니다.\n(보상형 광고 제외, 재접속 권장)";
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById("AdRemove").ActualPriceValue.ToString("N0");
			}
			_levText.text = string.Empty;
		} else if (_ID == 15) {
			_name.text = _GM._LngScr.LocalTextDataList (514);
			_conText.text = _GM._LngScr.LocalTextDataList (513) + " : " + _GM.rewList[4].ToString();
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			_levText.text = string.Empty;
		} else if (_ID == 16) {
			_name.text = _GM._LngScr.LocalTextDataList (516);
			_conText.text = _GM._LngScr.LocalTextDataList (520) + " : 30" + _GM._LngScr.LocalTextDataList (505);
			_worth.text = _GM.shopPay [_ID-1].ToString ("N0");
			_levText.text = string.Empty;
		} else if (_ID == 17) {
			_name.text = _GM._LngScr.LocalTextDataList (506);
			_conText.text = _GM._LngScr.LocalTextDataList (501);
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById("Package_00").ActualPriceValue.ToString("N0");
			}
			_levText.text = string.Empty;
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		} else if (_ID == 18) {
			_name.text = _GM._LngScr.LocalTextDataList (506);
			_conText.text = _GM._LngScr.LocalTextDataList (502);
			if (UM_InAppPurchaseManager.Client.IsConnected) {
				_worth.text = _GM._LngScr.LocalTextDataList (19) + " " + UM_InAppPurchaseManager.GetProductById("Package_01").ActualPriceValue.ToString("N0");
			}
			_levText.text = string.Empty;
			_btnText.text = _GM._LngScr.LocalTextDataList (17);
		}
	}

	/// <summary>
	/// Plays the click sound and calls ShopRewUpdate before routing. Afterwards it refreshes GM's
	/// UI and this board whatever the branch did.
	/// </summary>
	public void BuyActive () {
		_GM.BtnSound();
		_GM.ShopRewUpdate ();

		if (_ID == 1 || _ID == 2) {
			// Ad rewards need the game service to be connected; otherwise this click only starts a
			// connection and the player has to press again.
			if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				//-----------------------------------------------
				// 광고 보고 보상 획득
				//----------------------------------------------- 
				_GM.ADCoolStart (_ID-1);
				// The cooldown was started just before the ad is shown, so Update disables the
				// button from the next frame.
				_GM._AdMediation.ShowAd (_ID);
			} else {
				UM_GameServiceManager.Instance.Connect ();
			}
		} else if (_ID == 3 || _ID == 4 || _ID == 15) {
			// With too little cash nothing happens. Otherwise the popup is primed with a reward
			// code, this entry's name and its price; entries 3, 4 and 15 map to codes 2, 3 and 14
			// through _ID-1.
			if (GameData.cashCurrent < _GM.shopPay [_ID-1]) {
			} else {
				UIWindow.GetWindow(13).ShowAlternative ();
				_GM._BuyCashTemScr.BoardUpdate (_ID-1, _name.text , _GM.shopPay [_ID-1]);
				// 구매 누른 다음 팝업 실행
			}
		} else if (_ID == 5) {

			if (_GM._freeChk) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.JALRITIA.ThrowingHeroFree");
			} else {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.JALRITIA.ThrowingHero");
			}

		} else if (_ID == 6) {
			// Entries 6, 7 and 8 map to reward codes 4, 5 and 6, which in BuyCashTemScr start auto
			// attack, start the red miner, and reset skills.
			if (GameData.cashCurrent < _GM.shopPay [_ID-1]) {
			} else {
				UIWindow.GetWindow(13).ShowAlternative ();
				_GM._BuyCashTemScr.BoardUpdate (4, _name.text , _GM.shopPay [_ID-1]);
			}
		} else if (_ID == 7) {
			if (GameData.cashCurrent < _GM.shopPay [_ID-1]) {
			} else {
				UIWindow.GetWindow(13).ShowAlternative ();
				_GM._BuyCashTemScr.BoardUpdate (5, _name.text , _GM.shopPay [_ID-1]);
			}
		} else if (_ID == 8) {
			if (GameData.cashCurrent < _GM.shopPay [_ID-1]) {
			} else {
				UIWindow.GetWindow(13).ShowAlternative ();
				_GM._BuyCashTemScr.BoardUpdate (6, _name.text , _GM.shopPay [_ID-1]);
			}
		} else if (_ID == 9) {
			// Uses the product ID that BoardUpdate chose for the current _jpnChk setting.
			UM_BillingManager.purchase(_productId);
		} else if (_ID == 10) {
			UM_BillingManager.purchase(_productId);
		} else if (_ID == 11) {
			UM_BillingManager.purchase(_productId);
		} else if (_ID == 12) {
			UM_BillingManager.purchase(_productId);
		} else if (_ID == 13) {
			UM_BillingManager.purchase(_productId);
		} else if (_ID == 14) {
			UM_BillingManager.purchase("AdRemove");

		} else if (_ID == 16) {
			if (GameData.cashCurrent < _GM.shopPay [_ID-1]) {
			} else {
				UIWindow.GetWindow(13).ShowAlternative ();
				// 16 - 6 gives reward code 10, the timed gold boost.
				_GM._BuyCashTemScr.BoardUpdate (_ID-6, _name.text , _GM.shopPay [_ID-1]);
			}
		} else if (_ID == 17) {
			UM_BillingManager.purchase("Package_00");
		} else if (_ID == 18) {
			UM_BillingManager.purchase("Package_01");
		}
		// Runs right after the request in every branch, including when cash was short or a
		// connection was only started.
		_GM.UIRefresh ();
		BoardUpdate ();

	}

	/// <summary>
	/// Set when the board leaves view. When it comes back, the object is toggled off and on so that
	/// OnEnable reruns BoardUpdate, and then the flag is cleared.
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
