/*
 * Shows one achievement quest from Quests.QuestHouseList, with progress read from GM.archiveData
 * at the quest's type index. BoardInit binds the row, and OnEnable redraws it only when _id is
 * above 0. Claiming sets questCompChk, pays mana stones or cash by rewardType, and saves the flag
 * to PlayerPrefs.
 */
using UnityEngine;

public class Board_Quest : MonoBehaviour
{
	public GM _GM;
	public Quests _Quests;
	public int _id;
	public UILabel _cont;
	public UILabel _questX;
	public UILabel _rew;
	public UILabel _used;
	public UISprite _rewIcon;
	public GameObject _btnObj;
	public UILabel _btnText;
	public string[] _iconName = new string[2];

	private void OnEnable()
	{
		// Skips the redraw while _id is 0, the default before BoardInit.
		if (_id > 0)
		{
			BoardController();
			BoardUpdate();
		}
	}

	public void BoardInit(int _inputId)
	{
		_id = _inputId;
		BoardController();
		BoardUpdate();
	}

	private void BoardController()
	{
		_questX.text = _GM.archiveData[_Quests.QuestHouseList[_id].type].ToString("N0") + "/" + _Quests.QuestHouseList[_id].value.ToString("N0");
		// Only unclaimed quests switch the button here, since BoardUpdate hides the button of a
		// claimed one.
		if (_GM.questCompChk[_id] == 0)
		{
			if (_GM.archiveData[_Quests.QuestHouseList[_id].type] >= _Quests.QuestHouseList[_id].value)
			{
				_btnObj.GetComponent<UIButtonExtended>().isEnabled = true;
			}
			else
			{
				_btnObj.GetComponent<UIButtonExtended>().isEnabled = false;
			}
		}
	}

	public void BoardUpdate()
	{
		_cont.text = _GM.archiveName[_Quests.QuestHouseList[_id].type];
		_btnText.text = _GM._LngScr.LocalTextDataList(21);
		_used.text = _GM._LngScr.LocalTextDataList(40);
		if (_GM.questCompChk[_id] == 0)
		{
			_rew.text = _Quests.QuestHouseList[_id].reward.ToString("N0");
			// rewardType indexes the two-entry _iconName, matching BuyActive, where 0 pays mana
			// stones and any other value pays cash.
			_rewIcon.spriteName = _iconName[_Quests.QuestHouseList[_id].rewardType];
		}
		else if (_GM.questCompChk[_id] == 1)
		{
			_btnObj.SetActive(false);
			_used.gameObject.SetActive(true);
		}
	}

	public void BuyActive()
	{
		_GM.BtnSound();
		_GM.questCompChk[_id] = 1;
		if (_Quests.QuestHouseList[_id].rewardType == 0)
		{
			GameData.AddManaStone(_Quests.QuestHouseList[_id].reward);
			_GM.RewText(2, _Quests.QuestHouseList[_id].reward);
		}
		else
		{
			GameData.AddCash(_Quests.QuestHouseList[_id].reward);
			_GM.RewText(0, _Quests.QuestHouseList[_id].reward);
		}
		// The key is "questCompChk" plus the id formatted with N0, so id 12 gives questCompChk12.
		PlayerPrefs.SetInt("questCompChk" + _id.ToString("N0"), _GM.questCompChk[_id]);
		_GM.UIRefresh();
		BoardUpdate();
	}
}
