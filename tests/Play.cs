using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player's scene on a save file made of the given key=value lines.</summary>
public static class Play
{
	public static void Start(params string[] save)
	{
		UM_GameServiceManager.Instance = new UM_GameServiceManager();
		UM_InAppPurchaseManager.Client.IsConnected = false;
		PlayerPrefs.DeleteAll();
		foreach (string line in save)
		{
			PlayerPrefs.SetString(line.Split('=')[0], line.Split('=')[1]);
		}
		Scene.Build();
	}

	public static GM GM { get { return Scene.Get<GM>("GM"); } }

	public static int[] Levels { get { return Scene.Get<Menu_Char>("IM").menuLevList; } }

	public static double Gold { get { return GameData.goldCurrent.value; } }
}
