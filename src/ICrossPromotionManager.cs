using UnityEngine;

/// <summary>
/// Interface for all Cross Promotion Manager
/// </summary>
public interface ICrossPromotionManager {
    void Initialize();
    bool ShowCrossPromotion();

    // Inherited properties from MonoBehaviour
    GameObject gameObject { get; }
    /// <summary>
    /// A MonoBehaviour implementer satisfies these with its inherited members.
    /// </summary>
    Transform transform { get; }        
}
