// Stand-in for the ad network behind AdMediation: an ad is always ready, and showing one logs it
// and reports it watched.
using UnityEngine;

public static class AdNetwork
{
	public static bool IsReady(int slot)
	{
		return true;
	}

	public static bool Show(int slot)
	{
		Debug.Log("Ad " + slot + " shown and watched (ad stand-in)");
		return true;
	}
}
