/*
 * Sets up the start screen. It refreshes the tutorial, hides the InfiniteButton until Disable
 * shows it again, logs in to RalmeTor and LogUtil, plays menu music and prepares the start
 * message. After 1 second the message moves in and the state switches to MAIN with GameType.MAIN;
 * after 2 seconds RalmeTor receives the stored score. It also fills NICKNAME and UUID when they
 * are empty. On first run it shows the quality popup, and on later runs an ad.
 */
using UnityEngine;

using Assets.Scripts.Game;

public class StartStateController : BaseStateController {

	private const float _MESSAGE_START_DELAY_TIME = 1.0f;
	private const float _INIT_RALMETOR_DELAY_TIME = 2.0f;

	private LoopDriftingMessage _messagePanel;
	private UIButton _infiniteButton;

	public override void Enable(string prevStateName, object data = null) {

		Singleton<TutorialsManager>.Instance.UpdateCurrentTutorial(true);

		_infiniteButton = GameObject.Find("InfiniteButton").GetComponent<UIButton>();
		_infiniteButton.gameObject.SetActive(false);

		// Login RalmeTor
		RalmeTor.Login(string.Empty);
		Debug.Log("[RalmeTor] Login");

		Singleton<AudioManager>.Instance.PlayMusic("MUSIC_MENU", 1);
		_InitStartMessage();
		Invoke("_ShowStartMessage", _MESSAGE_START_DELAY_TIME);
		Invoke("_InitRalmeTor", _INIT_RALMETOR_DELAY_TIME);

		Singleton<LogUtil>.Instance.Login();

		// Generate Nickname
		if(string.IsNullOrEmpty(Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"))){
			NicknameReader reader = new NicknameReader();
			string nickname = reader.pickANickname();
			Singleton<VarManager>.Instance.SetVar<string>("NICKNAME", nickname);
		}

		// Record UUID
		if(string.IsNullOrEmpty(Singleton<VarManager>.Instance.GetVar<string>("UUID"))){
			Singleton<VarManager>.Instance.SetVar<string>("UUID", SystemInfo.deviceUniqueIdentifier);
		}

		// The quality popup and the ad are exclusive within one Enable. The first run shows the
		// popup and sets the flag; later runs try the ad instead.
		if(Singleton<VarManager>.Instance.GetVar<bool>("QUALITY_POPUP_SHOWN") == false){
			Singleton<PopupManager>.Instance.openPopup("SetQuality", false);
			Singleton<VarManager>.Instance.SetVar<bool>("QUALITY_POPUP_SHOWN", true);
		}else{
			_ShowAd();
		}
	}

	public override void Disable (string prevStateName)
	{
		_infiniteButton.gameObject.SetActive(true);
	}

	public override void UpdateController() {
	}


	/*
	 * Private methods
	 */

	private void _InitStartMessage() {
		GameObject obj = Singleton<SceneManager>.Instance.GetObject("StartDriftingMessage");
		// The panel holds this position, 600 units to the left, until _ShowStartMessage moves it
		// in.
		obj.transform.localPosition = new Vector3(-600, 0, 0);
		WBTools.AddFontChanger(obj);

		string messageText1 = Singleton<LanguageManager>.Instance.GetById("START_TEXT_1");
		string messageText2 = Singleton<LanguageManager>.Instance.GetById("START_TEXT_2");
		_messagePanel = obj.GetComponent<LoopDriftingMessage>();
		_messagePanel.SetMessages(messageText1, messageText2, true);
	}

	private void _ShowStartMessage() {
		// State switches only if the message component was found during _InitStartMessage.
		if (_messagePanel != null) {
			_messagePanel.StartMoveIn();

			Singleton<GameManager>.Instance.gameType = GameType.MAIN;
			Singleton<StateManager>.Instance.state = "MAIN";
		}
	}

	// RalmeTor
	private void _InitRalmeTor() {
		// When flagged, the new max score is posted first; then the rank score is set from
		// NEW_SCORE.
		if (Singleton<VarManager>.Instance.GetVar<bool>("HaveNewMaxScore")) {
			Singleton<HttpBusiness>.Instance.PostNewMaxScoreInfo();
		}
		int maxScore = Singleton<VarManager>.Instance.GetVar<int>("NEW_SCORE");
		RalmeTor.SetMyRankScore(RankingListDialog.rankID, 1, maxScore, null, null);
		Debug.Log("[RalmeTor SetMyRankScore] maxScore : " + maxScore);
	}

	private void _ShowAd() {
		bool bActive = false;
		// Ads show only when the remove-ads var exists and is false. If it was never set, bActive
		// stays false and no ad is shown.
		if (Singleton<VarManager>.Instance.HasVar("wa_iap_remove_ads")) {
			bActive = !Singleton<VarManager>.Instance.GetVar<bool>("wa_iap_remove_ads");
		}
		if (bActive) {
			Singleton<AdManager>.Instance.ShowAd();
		}
	}

	private void _HandleGesture(Gesture gesture) {
		if (gesture is TapGesture) {
			if (Singleton<PopupManager>.Instance.openPopupCount != 0) {
				return;
			}

			if (Singleton<MissionManager>.Instance.hasMissionsToFinish) {
				Singleton<StateManager>.Instance.ChangeState("MISSION_UPDATE", "MAIN");
			} else if ((Singleton<VarManager>.Instance.GetVar<bool>("TUTORIAL_CONTROLS") == false
			           || Singleton<VarManager>.Instance.GetVar<bool>("RETURNING_USER") == false)
			           && Singleton<SettingsManager>.Instance.debugDisableTutorials == false) {
				Singleton<GameManager>.Instance.gameType = GameType.INFINITE;
				Singleton<StateManager>.Instance.state = "INTRO";
			} else {
				Singleton<GameManager>.Instance.gameType = GameType.INFINITE;
				Singleton<StateManager>.Instance.state = "MAIN";
			}
		}
	}
}
