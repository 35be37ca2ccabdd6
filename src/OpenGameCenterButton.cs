/*
 * Sets a button's language label to OPEN or SIGN_IN depending on the Play Games sign-in state. It
 * hooks the leaderboard implementation's AuthenticationResult in Start when that implementation is
 * an IOnlineLeaderboardManager, and unhooks it in OnDestroy.
 */
using UnityEngine;

public class OpenGameCenterButton : MonoBehaviour
{
	// PRIVATE MEMBERS ==============================

	private IOnlineLeaderboardManager _leaderboardManager;
	private UILanguageLabel _buttonLabel;

	// UNITY FUNCTIONS ==============================

	private void Start()
	{
		_buttonLabel = gameObject.GetComponentInChildren<UILanguageLabel>();

		// With any other implementation nothing is hooked and the label is left as it is.
		if (Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation != null &&
			Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation is IOnlineLeaderboardManager) {

			_leaderboardManager = (IOnlineLeaderboardManager) Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation;			
			_leaderboardManager.AuthenticationResult += _HandleAuthenticationResult;

			// Immediate call so the label reflects the current sign-in state without waiting for
			// an authentication event.
			_HandleAuthenticationResult(_leaderboardManager.authenticationFailed);
		}
	}

	private void OnDestroy()
	{
		if (_leaderboardManager != null) {
			_leaderboardManager.AuthenticationResult -= _HandleAuthenticationResult;
		}
	}

	// EVENT HANDLERS ===============================

	private void _HandleAuthenticationResult(bool success)
	{
		// The success argument is not read; the label depends only on
		// PlayGameServices.isSignedIn().
		if (_leaderboardManager != null) {
			_buttonLabel.languageID = "OPEN";
			if (!PlayGameServices.isSignedIn()){
				_buttonLabel.languageID = "SIGN_IN";
			}
			_buttonLabel.UpdateLabel();
		}
	}

	private void OnPress(bool isPressed)
	{
	}

	private void _DisableButton()
	{
		UIButton button = gameObject.GetComponent<UIButton>();
		button.isEnabled = false;
	}
}
