using System;
using System.Collections.Generic;

/// <summary>
/// Front for the store implementation (which sets itself here). Announces the product data through
/// DATA_LOADED or DATA_LOAD_FAILED; a bought product gets its var set, ShopEvent.PURCHASE and
/// PURCHASE_SUCCESS, any other outcome PURCHASE_FAILED.
/// </summary>
public class InAppPurchaseManager : Singleton<InAppPurchaseManager>
{
	public static string DATA_LOADED = "IAP_DATA_LOADED";
	public static string DATA_LOAD_FAILED = "IAP_DATA_LOAD_FAILED";

	private IInAppPurchaseManager _implementation;
	private bool _dataLoaded;

	public IInAppPurchaseManager implementation
	{
		get { return _implementation; }
		set
		{
			_implementation = value;
			_implementation.DataLoaded += _HandleDataLoaded;
			_implementation.DataLoadFailed += _HandleDataLoadFailed;
			_implementation.Initialize();
		}
	}

	public bool dataLoaded
	{
		get { return _dataLoaded; }
	}

	/// <summary>
	/// False without an implementation, or while its store is out of reach or payments are off.
	/// </summary>
	public bool isAvailable
	{
		get { return _implementation != null && _implementation.isAvailable && _implementation.isEnabled; }
	}

	public void LoadData()
	{
		if (!_implementation.isLoadingData)
		{
			_implementation.LoadData();
		}
	}

	/// <summary>
	/// Without an available store the purchase fails at once.
	/// </summary>
	public void Purchase(string productId, int quantity, Action<bool> resultCallback)
	{
		if (!isAvailable)
		{
			_HandlePurchaseResult(productId, false, resultCallback);
			return;
		}
		_implementation.Purchase(productId, quantity, delegate(bool success) {
			_HandlePurchaseResult(productId, success, resultCallback);
		});
	}

	public InAppPurchase GetInAppPurchaseByProductId(string productId)
	{
		foreach (InAppPurchase inAppPurchase in _inAppPurchases)
		{
			if (inAppPurchase.productId == productId)
			{
				return inAppPurchase;
			}
		}
		return null;
	}

	public List<InAppPurchase> GetInAppPurchasesByGroupName(string groupName)
	{
		List<InAppPurchase> inAppPurchases = new List<InAppPurchase>();
		foreach (InAppPurchase inAppPurchase in _inAppPurchases)
		{
			if (inAppPurchase.groupName == groupName)
			{
				inAppPurchases.Add(inAppPurchase);
			}
		}
		return inAppPurchases;
	}

	private InAppPurchase[] _inAppPurchases
	{
		get { return _implementation != null ? _implementation.inAppPurchases : new InAppPurchase[0]; }
	}

	private void _HandlePurchaseResult(string productId, bool success, Action<bool> resultCallback)
	{
		if (success)
		{
			InAppPurchase inAppPurchase = GetInAppPurchaseByProductId(productId);
			Singleton<VarManager>.Instance.SetVar(inAppPurchase.varName, true);
			Singleton<EventManager>.Instance.DispatchEvent(new ShopEvent(ShopEvent.PURCHASE, "IAP", inAppPurchase.formattedPrice, productId));
			Singleton<EventManager>.Instance.DispatchEvent(new InAppPurchaseEvent(InAppPurchaseEvent.PURCHASE_SUCCESS, productId));
		}
		else
		{
			Singleton<EventManager>.Instance.DispatchEvent(new InAppPurchaseEvent(InAppPurchaseEvent.PURCHASE_FAILED, productId));
		}
		if (resultCallback != null)
		{
			resultCallback(success);
		}
	}

	private void _HandleDataLoaded()
	{
		_dataLoaded = true;
		Singleton<EventManager>.Instance.DispatchEvent(new BaseEvent(DATA_LOADED));
	}

	private void _HandleDataLoadFailed()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new BaseEvent(DATA_LOAD_FAILED));
	}
}
