/*
 * Shows one daily quest slot whose quest id comes from GM.questID[_boardNum], with its text,
 * target and reward read from DailyQuests. Update enables the claim button once progress reaches
 * the target. BuyActive then pays the cash reward, sets compChk to 1 and saves.
 */
using UnityEngine;

public class Board_DQ : MonoBehaviour
{
	public GM _GM;
	public DailyQuests _DailyQuests;
	public int _boardNum;
	public int _id;
	public UILabel _cont;
	public UILabel _questX;
	public UILabel _rew;
	public UILabel _used;
	public GameObject _btnObj;
	public UILabel _btnText;

	private void Update()
	{
		_questX.text = _GM.questPrs[_id].ToString("N0") + "/" + _DailyQuests.DailyQuestList[_id].questX.ToString("N0");
		if (_GM.questPrs[_id] >= _DailyQuests.DailyQuestList[_id].questX)
		{
			// Progress past the target is clamped to it, so the label reads 5/5 and not 7/5.
			_GM.questPrs[_id] = _DailyQuests.DailyQuestList[_id].questX;
			_btnObj.GetComponent<UIButtonExtended>().isEnabled = true;
		}
		else
		{
			_btnObj.GetComponent<UIButtonExtended>().isEnabled = false;
		}
	}

	private void OnEnable()
	{
		BoardUpdate();
	}

	public void BoardUpdate()
	{
		_id = _GM.questID[_boardNum];
		_cont.text = _GM._LngScr.LocalTextDataList(_DailyQuests.DailyQuestList[_id].textId);
		_btnText.text = _GM._LngScr.LocalTextDataList(21);
		_used.text = _GM._LngScr.LocalTextDataList(40);
		// compChk 1 means the reward was already claimed, so the button is swapped for the used
		// label.
		if (_GM.compChk[_id] == 0)
		{
			_rew.text = _DailyQuests.DailyQuestList[_id].reward.ToString("N0");
		}
		else if (_GM.compChk[_id] == 1)
		{
			_btnObj.SetActive(false);
			_used.gameObject.SetActive(true);
		}
	}

	public void BuyActive()
	{
		_GM.BtnSound();
		_GM.compChk[_id] = 1;
		GameData.AddCash(_DailyQuests.DailyQuestList[_id].reward);
		_GM.SaveQuest();
		_GM.UIRefresh();
		BoardUpdate();
		_GM.archiveData[14]++;
	}
}
