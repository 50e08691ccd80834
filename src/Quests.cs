using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievements (Resources/Quests.txt, IDs from 1): GM.archiveData[type] against value;
/// rewardType 0 pays mana stones, 1 gems.
/// </summary>
public class Quests : MonoBehaviour
{
	public Dictionary<int, QuestData> QuestHouseList;

	private void Awake()
	{
		QuestHouseList = DataTable.Load<QuestData>("Quests");
	}
}

public class QuestData
{
	public int ID;
	public int type;
	public int value;
	public int reward;
	public int rewardType;
}
