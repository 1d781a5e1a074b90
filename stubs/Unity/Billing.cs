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
	/// <summary>By index: 0-2 gold packs, 3-5 jewel packs, 14-16 special fishermen 1-3 (13 + slot, as
	/// the premium popup asks); 6-13 are not sold in this version.</summary>
	public static readonly string[] InAppProducts = {
		"bf_gold_1", "bf_gold_2", "bf_gold_3", "bf_jewel_1", "bf_jewel_2", "bf_jewel_3",
		"", "", "", "", "", "", "", "", "bf_spm_1", "bf_spm_2", "bf_spm_3" };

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
