using UnityEngine;

/// <summary>
/// A star of a diploma; a locked star (not earned yet) is dimmed.
/// </summary>
public class Star : MonoBehaviour {
	private const float _LOCKED_ALPHA = 0.3f;

	private bool _locked;

	public bool locked {
		get {
			return _locked;
		}
		set {
			_locked = value;
			foreach (UISprite sprite in GetComponentsInChildren<UISprite>()) {
				sprite.alpha = value ? _LOCKED_ALPHA : 1f;
			}
		}
	}
}
