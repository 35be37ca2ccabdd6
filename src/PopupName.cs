/*
 * Names popups with string constants whose values are CamelCase, while the field names are upper
 * case. A subset of these names is gathered into AVAILABLE_VALUES.
 */
using UnityEngine;

public class PopupName  
{
	/// <summary>
	/// This holds "Pause", while StateName.PAUSE holds "PAUSE", so the two are different strings
	/// under ordinal comparison. The same holds for MENU.
	/// </summary>
	public const string PAUSE = "Pause";
	public const string INSUFFICIENT_COINS = "InsufficientCoins";
	public const string MENU ="Menu";
	public const string PROMPT = "Prompt";
	public const string MISSION_UPDATE = "MissionUpdate";
	public const string NO_FACEBOOK = "NoFacebook";
	public const string LEVEL_UP = "LevelUp";
	public const string LAST_LEVEL_UP = "LastLevelUp";
	public const string FINAL_LEVEL_UP = "FinalLevelUp";
	public const string SHARE = "Share";
	public const string IAP_DISABLED = "IAPDisabled";
	public const string PURCHASE = "Purchase";
	public const string SUGGESTION = "Suggestion";
	public const string STATISTICS = "Statistics";
	public const string LANGUAGE_SELECT = "LanguageSelect";
	public const string SET_QUALITY = "SetQuality";
	public const string NOT_GENUINE = "NotGenuine";
	public const string REMOVE_ADS = "RemoveAds";
	public const string SHOP = "Shop";
	public const string FIGURESHOP = "FigureShop";
	public const string TASK_REWARD = "TaskReward";
	
	/// <summary>
	/// AVAILABLE_VALUES lists 9 of the 21 popup names. The others, such as SHARE or PURCHASE, are
	/// absent from it. The array is a public static field that is not readonly, so any code can
	/// reassign it or change its elements at run time.
	/// </summary>
	public static string[] AVAILABLE_VALUES = new string[]{PAUSE, MENU, PROMPT, LEVEL_UP, LAST_LEVEL_UP, STATISTICS, SHOP, FIGURESHOP, TASK_REWARD};
}
