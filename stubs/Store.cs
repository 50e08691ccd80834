// Stand-in for the store and game-service plug-in. The store cannot be reached from here: the
// client is not connected (a test may set it), no price is known and every purchase answers unpaid.
// Signing in to the game service succeeds at once.
using UnityEngine;

public class UM_InAppPurchaseManager
{
	public static readonly UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
	public bool IsConnected;

	public static UM_InAppProduct GetProductById(string id)
	{
		return new UM_InAppProduct();
	}
}

public class UM_InAppProduct
{
	public long ActualPriceValue;
}

public static class UM_BillingManager
{
	public static void purchase(string productId)
	{
		Debug.Log("Store: " + productId + " not paid, nothing granted (store stand-in)");
	}
}

public enum UM_ConnectionState
{
	DISCONNECTED,
	CONNECTED
}

public class UM_GameServiceManager
{
	public static UM_GameServiceManager Instance = new UM_GameServiceManager();
	public UM_ConnectionState ConnectionSate;

	public void Connect()
	{
		ConnectionSate = UM_ConnectionState.CONNECTED;
		Debug.Log("Game service: signed in (stand-in)");
	}
}
