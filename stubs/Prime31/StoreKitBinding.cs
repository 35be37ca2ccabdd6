// Stand-in for Prime31's StoreKitBinding (iOS billing, no store here): payments are allowed, but every purchase
// fails unpaid; the answer goes to the "StoreKitManager" object as the plug-in's native side sends it.
using System.Collections.Generic;
using UnityEngine;

public class StoreKitBinding
{
	/// <summary>Product ids asked for, in order.</summary>
	public static List<string> requestedProducts = new List<string>();

	public static bool canMakePayments()
	{
		return true;
	}

	public static void requestProductData(string productIdentifier)
	{
		requestedProducts.Add(productIdentifier);
	}

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		GameObject manager = GameObject.Find("StoreKitManager");
		if (manager != null)
		{
			manager.SendMessage("productPurchaseFailed", "Cannot connect to the store: " + productIdentifier);
		}
	}
}
