/*
 * Shows progress toward true-boss tiers and lets the player raise the boss buff level.
 * BossInfoRefresh runs on enable and after each buy. It turns GameData.trueBossKillCnt into a
 * tiered gauge fill and computes the kill threshold for the current buff level.
 * BoardBossBuffUpdate then writes the labels and enables buying once kills reach that threshold.
 * Kills are never spent, so each level is gated by its own cumulative threshold.
 */
using UnityEngine;

public class BossBuffManager : MonoBehaviour {

	public GM _GM;

	public UILabel bossPrsName;
	public UISprite bossBuffGuageUITop;

	public UILabel _name;
	public UILabel _content01;
	public UILabel _lvTxt;
	public UILabel _lvUpTxt;
	public UILabel _progressTxt;

	public UIButtonExtended _bossBuffBtn;

	public UISprite _prsGuageTop;
	public int _bossBuffLv;

	int _trueBossKillCnt;
	public int _tierData;
	
	void Start () {

		bossPrsName.text = _GM.floorLimit.ToString("N0") + "F " + _GM._LngScr.LocalTextDataList (139);
		_name.text = _GM._LngScr.LocalTextDataList (135);
		_lvUpTxt.text = _GM._LngScr.LocalTextDataList (3);

	}

	void OnEnable () {
		BossInfoRefresh ();
	}

	public void BossInfoRefresh () {
		_trueBossKillCnt = GameData.trueBossKillCnt;
		float temPrs = 0;
		int temTier = _GM.TrueBossTier ();
		if (temTier == 1) {
			// Each tier fills a tenth of the gauge, and tier 1 adds the fraction of the first
			// threshold already reached.
			temPrs = temTier * 0.1f + (float)_trueBossKillCnt / _GM.truebossTierData [temTier - 1] * 0.1f;
		} else if (temTier < 10) {
			// Example: with thresholds 10, 30, 60 and 40 kills at tier 3, the fill is 0.3 +
			// (40-30)/(60-30)*0.1 ≈ 0.33.
			temPrs = temTier * 0.1f + (float)(_trueBossKillCnt - _GM.truebossTierData [temTier - 2]) / (_GM.truebossTierData [temTier - 1] - _GM.truebossTierData [temTier - 2]) * 0.1f;
		} else if (temTier >= 10) {
			// Tier 10 or higher fills the gauge completely.
			temPrs = 1;
		}

		bossBuffGuageUITop.fillAmount = temPrs;

		_bossBuffLv = GameData.bossBuffLv;

		// Past the end of the table, thresholds grow linearly. Example: a length-10 table ending
		// at 500, with trueBossTierMaxData 100, gives level 12 a threshold of 500 + 100*3 = 800.
		if (_bossBuffLv >= _GM.truebossTierData.Length) {
			_tierData = _GM.truebossTierData [_GM.truebossTierData.Length - 1] + _GM.trueBossTierMaxData * (_bossBuffLv - _GM.truebossTierData.Length + 1);
		} else {
			// Within the table, the threshold is the entry at the buff level itself.
			_tierData = _GM.truebossTierData [_bossBuffLv];
		}
		BoardBossBuffUpdate ();
	}

	public void BoardBossBuffUpdate () {
		_lvTxt.text = "Lv." + _bossBuffLv.ToString ();
		_content01.text = _GM._LngScr.LocalTextDataList (136) + "\n: +" + _GM.TrueBossBuff(_bossBuffLv).ToString() + " -> +" + _GM.TrueBossBuff(_bossBuffLv+1).ToString();
		_lvUpTxt.text = _GM._LngScr.LocalTextDataList (3);

		_progressTxt.text = _GM._LngScr.LocalTextDataList (137) + " " + _trueBossKillCnt.ToString() + "/" + _tierData.ToString ();

		// At or above the threshold the button is enabled and the bar is full; below it, the bar
		// shows kills divided by the threshold.
		if (_trueBossKillCnt >= _tierData) {
			_bossBuffBtn.isEnabled = true;
		} else {
			_bossBuffBtn.isEnabled = false;
		}

		if (_trueBossKillCnt >= _tierData) {
			_prsGuageTop.fillAmount = 1;
		} else {
			_prsGuageTop.fillAmount = (float)_trueBossKillCnt / _tierData;
			Debug.Log (_prsGuageTop.fillAmount);
		}

	}

	public void BossBuffBuy () {
		// Checks the threshold again before levelling, then refreshes the board and recomputes
		// player stats.
		if (_trueBossKillCnt >= _tierData) {
			GameData.AddBossBuffLv (1);
		}

		BossInfoRefresh ();
		_GM.Player1stCalcul ();
	}

}
