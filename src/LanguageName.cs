/*
 * Holds text keys as string constants, grouped under short headings, so callers look text up
 * through a named constant rather than a literal. Almost every value equals its constant's name.
 * The exceptions are IAP_RESTORE_PURCHASES and GAMECENTER_BUTTON, which hold PascalCase strings,
 * and GENUINE_TITLE and GENUINE_DESCRIPTION, which hold the share popup keys. The members are
 * const, so a changed value only reaches code that is compiled after the change.
 */
using UnityEngine;

public class LanguageName
{
  /// <summary>
  /// NEXT sits outside every group and is a separate key from NEXT_LEVEL further down.
  /// </summary>
  public const string NEXT = "NEXT";

  // menu
  public const string START = "START";
  /// <summary>
  /// The market entry text is split across two separate keys, ENTER_MARKET_1 and ENTER_MARKET_2.
  /// </summary>
  public const string ENTER_MARKET_1 = "ENTER_MARKET_1";
  public const string ENTER_MARKET_2 = "ENTER_MARKET_2";
  public const string QUIT = "QUIT";
  public const string RESTART = "RESTART";
  public const string RESUME = "RESUME";
  /// <summary>
  /// RESET_LABEL is a different key from RESET below, so using one in place of the other looks up
  /// different text.
  /// </summary>
  public const string RESET_LABEL = "RESET_LABEL";
  public const string HIGHEST_TOWER = "HIGHEST_TOWER";
  public const string SHOP_NEW_LABEL = "SHOP_NEW_LABEL";

  public const string BACK = "BACK";

  // buttons
  public const string FOLLOW = "FOLLOW";
  public const string RATE_US = "RATE_US";
  public const string LIKE = "LIKE";
  public const string OPEN = "OPEN";

  public const string TUTORIAL_WIZARD_NAME = "TUTORIAL_WIZARD_NAME";

  // Generic diploma
  public const string TAP_CONTINUE = "TAP_CONTINUE";

  // game
  public const string NEW_HIGHSCORE = "NEW_HIGHSCORE";
  public const string YOUVE_EARNED = "YOUVE_EARNED";
  /// <summary>
  /// YOUVE_EARNED_BASK is its own key and shares only its prefix with YOUVE_EARNED.
  /// </summary>
  public const string YOUVE_EARNED_BASK = "YOUVE_EARNED_BASK";

	public const string YES = "YES";
	public const string NO = "NO";

  public const string RESET = "RESET";
  public const string HIGH = "HIGH";
  public const string LOW = "LOW";

  // Facebook setup popup
  public const string SETUP_FB_TITLE = "SETUP_FB_TITLE";
  public const string SETUP_FB_DESCRIPTION = "SETUP_FB_DESCRIPTION";

  // Quality popup
  public const string QUALITY_TITLE = "QUALITY_TITLE";
  public const string QUALITY_DESCRIPTION = "QUALITY_DESCRIPTION";

  // Wizard Info
  public const string START_TEXT_1 = "START_TEXT_1";
  /// <summary>
  /// START_TEXT_1 just above and START_TEXT_2 form a numbered pair, and no third key exists.
  /// </summary>
  public const string START_TEXT_2 = "START_TEXT_2";

  // menu screen
  public const string ACHIEVEMENT_NAME = "ACHIEVEMENT_NAME";
  public const string ACHIEVEMENT_SHORT_NAME = "ACHIEVEMENT_SHORT_NAME";
  public const string DESCRIPTION = "DESCRIPTION";

  /// <summary>
  /// EQUIPPED and EQUIP are distinct keys that differ by two letters, so a typo between them still
  /// compiles.
  /// </summary>
  public const string LOCKED = "LOCKED";
  public const string MAXED_OUT = "MAXED_OUT";
  public const string EQUIPPED = "EQUIPPED";
  public const string EQUIP = "EQUIP";

  // Shop names
  public const string CONSUMABLES = "CONSUMABLES";
  public const string UPGRADES = "UPGRADES";
  public const string STATS = "STATS";
  public const string MISSION_UNLOCKS = "MISSION_UNLOCKS";
  public const string MISSIONS = "MISSIONS";
  public const string STATISTICS = "STATISTICS";
  public const string HOUSES = "HOUSES";
  public const string OUTFITS = "OUTFITS";
  public const string HATS = "HATS";
	public const string MASKS = "MASKS";

  public const string ITEM_BOUGHT = "ITEM_BOUGHT";

  public const string MISSION_UNLOCK_TITLE = "MISSION_UNLOCK_TITLE";
  public const string MISSION_UNLOCKED_SUB_LINE = "MISSION_UNLOCKED_SUB_LINE";
  public const string ACHIEVEMENT_COUNT = "ACHIEVEMENT_COUNT";
  public const string TOWER_LEVEL = "TOWER_LEVEL";

  /// <summary>
  /// Holds "InAppPurchaseRestorePurchases", the same string as MenuName.IAP_RESTORE_PURCHASES,
  /// rather than its own name.
  /// </summary>
  public const string IAP_RESTORE_PURCHASES = "InAppPurchaseRestorePurchases";

  // Levelup
  public const string LEVEL_UP_TITLE = "LEVEL_UP_TITLE";
  public const string LEVEL_UP_MESSAGE = "LEVEL_UP_MESSAGE";

  /// <summary>
  /// The master, last and final level-up keys are separate title and message sets; only the master
  /// set has a _COMPLETED message.
  /// </summary>
  public const string MASTER_LEVEL_UP_TITLE = "MASTER_LEVEL_UP_TITLE";
  public const string MASTER_LEVEL_UP_MESSAGE = "MASTER_LEVEL_UP_MESSAGE";
  public const string MASTER_LEVEL_UP_MESSAGE_COMPLETED = "MASTER_LEVEL_UP_MESSAGE_COMPLETED";

  public const string LAST_LEVEL_UP_TITLE = "LAST_LEVEL_UP_TITLE";
  public const string LAST_LEVEL_UP_MESSAGE = "LAST_LEVEL_UP_MESSAGE";
  /// <summary>
  /// LAST_LEVEL_WIZARD_NAME is a separate key from TUTORIAL_WIZARD_NAME near the top.
  /// </summary>
  public const string LAST_LEVEL_WIZARD_NAME = "LAST_LEVEL_WIZARD_NAME";

  public const string FINAL_LEVEL_UP_TITLE = "FINAL_LEVEL_UP_TITLE";
  public const string FINAL_LEVEL_UP_MESSAGE = "FINAL_LEVEL_UP_MESSAGE";

  /// <summary>
  /// FINISH_YOUR and TOWER are two single-word keys, not one phrase key.
  /// </summary>
  public const string FINISH_YOUR = "FINISH_YOUR";
  public const string TOWER = "TOWER";
  public const string ENEMY_FIRST = "ENEMY_FIRST";

  public const string RATE_POPUP_TITLE = "RATE_POPUP_TITLE";
  public const string RATE_POPUP_TEXT = "RATE_POPUP_TEXT";

  public const string NEXT_LEVEL = "NEXT_LEVEL";
  public const string NO_NEW_MISSIONS = "NO_NEW_MISSIONS";

  public const string SHARE_POPUP_TITLE = "SHARE_POPUP_TITLE";
  public const string SHARE_POPUP_TEXT = "SHARE_POPUP_TEXT";

  /// <summary>
  /// These two hold "SHARE_POPUP_TITLE" and "SHARE_POPUP_TEXT", so they resolve to exactly the same
  /// keys as SHARE_POPUP_TITLE and SHARE_POPUP_TEXT, and text stored under those keys serves both
  /// pairs.
  /// </summary>
  public const string GENUINE_TITLE = "SHARE_POPUP_TITLE";
  public const string GENUINE_DESCRIPTION = "SHARE_POPUP_TEXT";

  public const string SHARE_TEXT = "SHARE_TEXT";
  public const string SHARE_TO = "SHARE_TO";
  public const string SAVE_TO = "SAVE_TO";
  public const string SAVED = "SAVED";
  public const string DONE = "DONE";

  /// <summary>
  /// The purchase keys cover verifying, failed, complete and cancelled; the restore set below has
  /// no cancelled key.
  /// </summary>
  public const string PURCHASE_VERIFYING = "PURCHASE_VERIFYING";
  public const string PURCHASE_FAILED = "PURCHASE_FAILED";
  public const string PURCHASE_COMPLETE = "PURCHASE_COMPLETE";
  public const string PURCHASE_CANCELLED = "PURCHASE_CANCELLED";

  public const string RESTORE_PURCHASES_VERIFYING = "RESTORE_PURCHASES_VERIFYING";
  public const string RESTORE_PURCHASES_COMPLETE = "RESTORE_PURCHASES_COMPLETE";
  public const string RESTORE_PURCHASES_FAILED = "RESTORE_PURCHASES_FAILED";

  public const string MAX = "MAX";

  public const string SHOP_SELECT_TITLE = "SHOP_SELECT_TITLE";
  public const string SHOP_SELECT_DESCRIPTION = "SHOP_SELECT_DESCRIPTION";

  public const string LOADING_HIGHSCORES = "LOADING_HIGHSCORES";
  public const string AUTHENTICATION_NOTIFICATION = "AUTHENTICATION_NOTIFICATION";
  public const string SERVICE_UNAVAILABLE = "SERVICE_UNAVAILABLE";

  /// <summary>
  /// The value starts with an underscore, matching its name exactly.
  /// </summary>
  public const string _NUMBER = "_NUMBER";

  public const string PLAYER_NAME = "PLAYER_NAME";

  /// <summary>
  /// The _IAP variants are separate keys from SUGGESTION_BUY and SUGGESTION_CANCEL and are not
  /// built by adding a suffix.
  /// </summary>
  public const string SUGGESTION_POPUP_TITLE = "SUGGESTION_POPUP_TITLE";
  public const string SUGGESTION_BUY = "SUGGESTION_BUY";
  public const string SUGGESTION_BUY_UPGRADE = "SUGGESTION_BUY_UPGRADE";
  public const string SUGGESTION_BUY_IAP = "SUGGESTION_BUY_IAP";
  public const string SUGGESTION_CONTINUE = "SUGGESTION_CONTINUE";
  public const string SUGGESTION_CANCEL = "SUGGESTION_CANCEL";
  public const string SUGGESTION_CANCEL_IAP = "SUGGESTION_CANCEL_IAP";

  public const string PURCHASED = "PURCHASED";

  /// <summary>
  /// There are three world keys: locked, unlocked and completed.
  /// </summary>
  public const string WORLD_LOCKED = "WORLD_LOCKED";
  public const string WORLD_UNLOCKED = "WORLD_UNLOCKED";
  public const string WORLD_COMPLETED = "WORLD_COMPLETED";

  public const string DIPLOMA_LABEL = "DIPLOMA_LABEL";
  public const string DIPLOMA_TITLE = "DIPLOMA_TITLE";

  public const string WORLD_TITLE = "WORLD_TITLE";
  public const string MASTER_TITLE = "MASTER_TITLE";

  // GameCenter
  public const string GAMECENTER_BUTTON = "GameCenterButton";

  /// <summary>
  /// GAMECENTER_BUTTON just above holds the same string as MenuName.GAMECENTER_BUTTON.
  /// </summary>
  public const string SIGN_IN = "SIGN_IN";
  /// <summary>
  /// Besides the general AUTHENTICATION_NOTIFICATION key above, GAMECENTER_ and PLAYSTORE_ variants
  /// exist as separate keys.
  /// </summary>
  public const string GAMECENTER_AUTHENTICATION_NOTIFICATION = "GAMECENTER_AUTHENTICATION_NOTIFICATION";
  public const string PLAYSTORE_AUTHENTICATION_NOTIFICATION = "PLAYSTORE_AUTHENTICATION_NOTIFICATION";
  public const string OFFLINE = "OFFLINE";
  
  // Popup messages.
  public const string SPECIAL_TOWERLEVEL_LARGE_TALK_1 = "SPECIAL_TOWERLEVEL_LARGE_TALK_1";
  /// <summary>
  /// Each of the large and limit messages comes as a _1 and _2 key pair.
  /// </summary>
  public const string SPECIAL_TOWERLEVEL_LARGE_TALK_2 = "SPECIAL_TOWERLEVEL_LARGE_TALK_2";
  
  public const string SPECIAL_TOWERLEVEL_LIMIT_TALK_1 = "SPECIAL_TOWERLEVEL_LIMIT_TALK_1";
  public const string SPECIAL_TOWERLEVEL_LIMIT_TALK_2 = "SPECIAL_TOWERLEVEL_LIMIT_TALK_2";
}
