using System;
using UnityEngine;

public interface IInAppPurchaseManager {
    
	// Events	
	event Action DataLoaded;
	/// <summary>
	/// Subscribe to both events before calling LoadData so either outcome reaches the caller.
	/// </summary>
	event Action DataLoadFailed;

    // Properties		
	bool isAvailable { get; }
	bool isEnabled { get; }
	bool isLoadingData { get; }
	InAppPurchase[] inAppPurchases { get; }
	
	// Inherited properties from MonoBehaviour
	GameObject gameObject { get; }
	/// <summary>
	/// A MonoBehaviour implementer satisfies these with its inherited members.
	/// </summary>
	Transform transform { get; }

	/// <summary>
	/// Initializes the in app purchase manager.
	/// </summary>
	void Initialize();

	/// <summary>
	/// Registers a inAppPurchase object.
	/// </summary>
	/// <param name="inAppPurchase">In app purchase.</param>
	void RegisterInAppPurchase(InAppPurchase inAppPurchase);
	
    /// <summary>
    /// Loads the game product data.
    /// </summary>
    void LoadData(); 
    
    /// <summary>
    /// Purchase a product by id and quantity. Use the callback to be informed about the success of the operation.
    /// </summary>
    /// <param name="quantity">Quantity.</param>
    void Purchase(string productId, int quantity, Action<Boolean> resultCallback); 
	
	/// <summary>
	/// Restore previous purchases (iOS only).
	/// </summary>
	void RestorePurchases();

}
