using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Item_CraftList (Resources/IM.txt): pickaxe rows below 500 and the storage rows from 500, each
/// with its gold price and the minerals it needs.
/// </summary>
public class IM : MonoBehaviour
{
	public Dictionary<int, Item_CraftData> Item_CraftList;

	private void Awake()
	{
		Item_CraftList = DataTable.Load<Item_CraftData>("IM");
	}
}

public class Item_CraftData
{
	public int ID;
	public int WORTH_SELL;
	public int STONE;
	public int BRONZE;
	public int IRON;
	public int SILVER;
	public int GOLD;
	public int PLATINUM;
	public int OPAL;
	public int JADE;
	public int RUBY;
	public int EMERALD;
	public int DIAMOND;
	public int MITHRIL;
	public int ADAMANTIUM;
}
