using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily quests (Resources/DailyQuests.txt). A quest's ID is the index of the GM.questPrs
/// counter it reads.
/// </summary>
public class DailyQuests : MonoBehaviour
{
	public Dictionary<int, DailyQuestData> DailyQuestList;

	private void Awake()
	{
		DailyQuestList = DataTable.Load<DailyQuestData>("DailyQuests");
	}
}

public class DailyQuestData
{
	public int ID;
	public int questX;
	public int textId;
	public int reward;
}
