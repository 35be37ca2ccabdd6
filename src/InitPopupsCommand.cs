/// <summary>
/// Registers every popup under its prefab "Popup/" + name, then lets the popup manager hear open
/// requests.
/// </summary>
public class InitPopupsCommand : AbstractCommand
{
	public InitPopupsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		string[] popupNames = new string[] {
			PopupName.PAUSE, PopupName.INSUFFICIENT_COINS, PopupName.MENU, PopupName.PROMPT, PopupName.MISSION_UPDATE,
			PopupName.NO_FACEBOOK, PopupName.LEVEL_UP, PopupName.LAST_LEVEL_UP, PopupName.FINAL_LEVEL_UP, PopupName.SHARE,
			PopupName.IAP_DISABLED, PopupName.PURCHASE, PopupName.SUGGESTION, PopupName.STATISTICS, PopupName.LANGUAGE_SELECT,
			PopupName.SET_QUALITY, PopupName.NOT_GENUINE, PopupName.REMOVE_ADS, PopupName.SHOP, PopupName.FIGURESHOP, PopupName.TASK_REWARD
		};

		foreach (string popupName in popupNames) {
			Singleton<PopupManager>.Instance.RegisterPopup(popupName, "Popup/" + popupName);
		}

		Singleton<PopupManager>.Instance.Init();
	}
}
