using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-app purchases through Prime31's StoreKit. It sits on the scene's "StoreKitManager" object, to
/// which the plug-in sends its answers, sets itself as the InAppPurchaseManager's implementation and
/// loads the product data at start.
/// </summary>
public class StoreKitInAppPurchaseManager : MonoBehaviour, IInAppPurchaseManager
{
	public event Action DataLoaded;
	public event Action DataLoadFailed;

	private List<InAppPurchase> _inAppPurchases = new List<InAppPurchase>();
	private bool _isLoadingData;
	private Action<bool> _purchaseCallback;

	private void Awake()
	{
		Singleton<InAppPurchaseManager>.Instance.implementation = this;
	}

	private void Start()
	{
		new LoadInAppPurchasesCommand().Execute();
	}

	/// <summary>
	/// The plug-in is always there; whether the player may pay is isEnabled.
	/// </summary>
	public bool isAvailable
	{
		get { return true; }
	}

	public bool isEnabled
	{
		get { return StoreKitBinding.canMakePayments(); }
	}

	public bool isLoadingData
	{
		get { return _isLoadingData; }
	}

	public InAppPurchase[] inAppPurchases
	{
		get { return _inAppPurchases.ToArray(); }
	}

	/// <summary>
	/// StoreKit needs no set-up: the plug-in answers this object by its name.
	/// </summary>
	public void Initialize()
	{
	}

	public void RegisterInAppPurchase(InAppPurchase inAppPurchase)
	{
		_inAppPurchases.Add(inAppPurchase);
	}

	/// <summary>
	/// Asks the store for every registered product; productsReceived ends the request.
	/// </summary>
	public void LoadData()
	{
		if (!isEnabled)
		{
			if (DataLoadFailed != null)
			{
				DataLoadFailed();
			}
			return;
		}
		_isLoadingData = true;
		foreach (InAppPurchase inAppPurchase in _inAppPurchases)
		{
			StoreKitBinding.requestProductData(inAppPurchase.productId);
		}
	}

	/// <summary>
	/// The store answers with productPurchased or productPurchaseFailed.
	/// </summary>
	public void Purchase(string productId, int quantity, Action<bool> resultCallback)
	{
		_purchaseCallback = resultCallback;
		StoreKitBinding.purchaseProduct(productId, quantity);
	}

	/// <summary>
	/// Not offered: no menu row starts a restore.
	/// </summary>
	public void RestorePurchases()
	{
	}

	private void productsReceived(string reason)
	{
		_isLoadingData = false;
		if (DataLoaded != null)
		{
			DataLoaded();
		}
	}

	private void productPurchased(string reason)
	{
		_PurchaseDone(true);
	}

	private void productPurchaseFailed(string reason)
	{
		_PurchaseDone(false);
	}

	private void _PurchaseDone(bool success)
	{
		Action<bool> callback = _purchaseCallback;
		_purchaseCallback = null;
		if (callback != null)
		{
			callback(success);
		}
	}
}
