using UnityEngine;

/// <summary>
/// Interface for all AdNetwork
/// </summary>
public interface IAdManager {
    void Initialize();
    bool ShowAd();
    string id { get;}

    bool interstitialOpened { get; }

    // Inherited properties from MonoBehaviour
    GameObject gameObject { get; }
    /// <summary>
    /// A MonoBehaviour implementer satisfies these with its inherited members.
    /// </summary>
    Transform transform { get; }        
}
