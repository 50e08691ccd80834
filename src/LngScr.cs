using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by id (Resources/LngScr.txt).
/// </summary>
public class LngScr : MonoBehaviour
{
	private Dictionary<int, LngScrData> textList;

	private void Awake()
	{
		textList = DataTable.Load<LngScrData>("LngScr");
	}

	public string LocalTextDataList(int id)
	{
		return textList[id].TEXT;
	}
}

public class LngScrData
{
	public int ID;
	public string TEXT;
}
