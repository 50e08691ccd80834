using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The upgrade rows 1..9 (Resources/Menu_Char.txt) and menuLevList, the level of each row at
/// index row - 1. The storage row 4 starts at level 1.
/// </summary>
public class Menu_Char : MonoBehaviour
{
	public Dictionary<int, Menu_CharData> Menu_CharList;
	public int[] menuLevList = { 0, 0, 0, 1, 0, 0, 0, 0, 0 };

	private void Awake()
	{
		Menu_CharList = DataTable.Load<Menu_CharData>("Menu_Char");
	}
}

public class Menu_CharData
{
	public int ID;
	public int LEV_LIMIT;
	public float COST;
	public float COST_X;
	public float STAT;
}
