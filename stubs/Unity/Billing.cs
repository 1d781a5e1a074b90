// Stand-ins for the billing and analytics plug-ins (BecomeInappManager, FenrivikBilling,
// FenrivikStats): no store is reached. A purchase answers unpaid and grants nothing; it is logged.
using System.Collections.Generic;
using UnityEngine;

public class BecomeInappManager : SA_Singleton<BecomeInappManager>
{
	/// <summary>Product ids asked for, in order.</summary>
	public static readonly List<string> asked = new List<string>();

	public void InappPurchase(string productId)
	{
		asked.Add(productId);
		Debug.Log("Billing: " + productId + " unpaid");
	}
}

public class FenrivikBilling
{
	public static readonly FenrivikBilling Instance = new FenrivikBilling();
	public static readonly string[] InAppProducts = MakeProducts(20);

	static string[] MakeProducts(int count)
	{
		var ids = new string[count];
		for (int i = 0; i < count; i++) ids[i] = "product_" + i.ToString("00");
		return ids;
	}

	public void InappPurchaseProduct(string productId)
	{
		BecomeInappManager.asked.Add(productId);
		Debug.Log("Billing: " + productId + " unpaid");
	}
}

public static class FenrivikStats
{
	public static void sendRetention(string eventName) { Debug.Log("Stats: " + eventName); }
}
