/*
 * Shows either the leaderboard button or a service-unavailable message, depending on the
 * leaderboard backend. Start picks the first view. When the backend implements
 * IOnlineLeaderboardManager, Start also subscribes to its authentication results, so later
 * outcomes switch the view. OnDestroy drops both the click and the authentication subscriptions.
 */
using UnityEngine;

public class GameCenterButtonRenderer : MonoBehaviour
{
	private GameObject _gameCenterButton;
	private GameObject _authenticationLabel;
	private UIButtonDelegate _gameCenterButtonDelegate;
	private IOnlineLeaderboardManager _onlineLeaderboardManager;
	
	void Start ()
	{
		_gameCenterButton 		= WBTools.FindChildByName(gameObject, "BtnGameCenter");
		_authenticationLabel 	= WBTools.FindChildByName(gameObject, "AuthenticationLabel");
		_gameCenterButtonDelegate 	= _gameCenterButton.AddComponent<UIButtonDelegate>();
		
		_gameCenterButtonDelegate.OnClickEvent += _HandleGameCenterClick;
		_gameCenterButtonDelegate.includeChildren = true;

		if (Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation != null && Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation is IOnlineLeaderboardManager)
		{
			_onlineLeaderboardManager = (IOnlineLeaderboardManager)Singleton<LeaderboardManager>.Instance.leaderboardManagerImplementation;
			_onlineLeaderboardManager.AuthenticationResult += _HandleAuthenticationResult;

			if (_onlineLeaderboardManager.authenticationFailed)
			{
				_DisableGameCenter();
			}
			else
			{
				_EnableGameCenter();
			}
		}
		else
		{
			// With no online backend, _onlineLeaderboardManager stays null, so the disable path
			// below falls through to showing the button.
			_DisableGameCenter();
		}
	}

	void OnDestroy() 
	{
		if (_gameCenterButtonDelegate != null)
		{
			_gameCenterButtonDelegate.OnClickEvent -= _HandleGameCenterClick;	
		}

		if (_onlineLeaderboardManager != null)
		{
			_onlineLeaderboardManager.AuthenticationResult -= _HandleAuthenticationResult;
		}
	}

	private void _EnableGameCenter()
	{
		_UpdateButton();
		_authenticationLabel.SetActive(false);
		_gameCenterButton.SetActive(true);
	}

	private void _DisableGameCenter()
	{
		UILanguageLabel languageLabel = _authenticationLabel.GetComponent<UILanguageLabel>();
		
		// Only an unavailable service hides the button. A failed authentication otherwise still
		// shows it, labelled by _UpdateButton.
		if (_onlineLeaderboardManager != null && _onlineLeaderboardManager.serviceUnavailable)
		{
			_gameCenterButton.SetActive(false);
			languageLabel.languageID = "SERVICE_UNAVAILABLE";
			languageLabel.UpdateLabel();
			_authenticationLabel.SetActive(true);
		}
		else
		{
			_UpdateButton();
			_authenticationLabel.SetActive(false);
			_gameCenterButton.SetActive(true);
		}
	}

	private void _UpdateButton()
	{
		UILanguageLabel buttonLabel = _gameCenterButton.GetComponentInChildren<UILanguageLabel>();
		
		buttonLabel.languageID = "GameCenterButton";
		
		// The label reads SIGN_IN when Play Games Services reports no signed-in player, and
		// GameCenterButton otherwise.
		if (!PlayGameServices.isSignedIn())
		{
			buttonLabel.languageID = "SIGN_IN";
		}
		
		buttonLabel.UpdateLabel();
	}
	
	private void _HandleAuthenticationResult(bool success)
	{
		if (success)
		{
			_EnableGameCenter();
		}
		else
		{
			_DisableGameCenter();	
		}
	}
	
	private void _HandleGameCenterClick(BaseEvent e)
	{
		
	}
}
