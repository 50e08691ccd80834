using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 13 minerals (Resources/Minerals.txt, IDs 0..12) and the player's stock of each.
/// </summary>
public class Minerals : MonoBehaviour
{
	public Dictionary<int, MineralData> MineralList;
	public int[] userMineral = new int[13];

	private void Awake()
	{
		MineralList = DataTable.Load<MineralData>("Minerals");
	}
}

public class MineralData
{
	public int ID;
	public int Worth;
}
