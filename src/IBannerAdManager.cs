using UnityEngine;

/// <summary>
/// Interface for all Banner Ad Network
/// </summary>
public interface IBannerAdManager {
    void Initialize();
    bool ShowBannerAd();
    void HideBannerAd();
    string id { get;}

    // Inherited properties from MonoBehaviour
    GameObject gameObject { get; }
    /// <summary>
    /// A MonoBehaviour implementer satisfies these with its inherited members.
    /// </summary>
    Transform transform { get; }        
}
