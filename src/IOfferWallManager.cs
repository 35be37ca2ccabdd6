using UnityEngine;
using System;

/// <summary>
/// Interface for all OfferWall Manager
/// </summary>
public interface IOfferWallManager {
    
	// Events
	event Action<int> currencyEarned;
    
    void Initialize();
    bool ShowOfferWall();

    // Inherited properties from MonoBehaviour
    GameObject gameObject { get; }
    /// <summary>
    /// A MonoBehaviour implementer satisfies these with its inherited members.
    /// </summary>
    Transform transform { get; }        
}
