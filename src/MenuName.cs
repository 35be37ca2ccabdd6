/// <summary>
/// Holds menu and menu item keys as string constants, plus the SUB_MENUS array that lists nine of
/// them. Unlike most of the other name classes, the values here are mostly PascalCase strings that
/// differ from the constant names, so code that matches a key has to use the value; for example,
/// STAFFS holds "Wands" and STARS_EARNED holds "BricksEarned". The const values are fixed at
/// compile time, and SUB_MENUS is filled once by its static initializer.
/// </summary>
public class MenuName
{
  public const string MAIN = "Main";

  /// <summary>
  /// This array is static and not readonly, so any code can replace it or its entries. It is built
  /// from the constants below, and const values are fixed at compile time, so declaring it before
  /// them is fine. ZENVALOR and INSUFFUCIENT_COINS are not part of it.
  /// </summary>
  public static string[] SUB_MENUS = {
		MAGIC,
		HOUSES,
		OUTFITS,
		STAFFS,
		COINS,
	  MISSIONS,
		STATS,
	  GAMECENTER,
	  DRANOTRO
  };

  /// <summary>
  /// Adding a constant here does not add it to SUB_MENUS, which holds only what its initializer
  /// lists. Its order follows the declaration order of these keys.
  /// </summary>
  public const string MAGIC = "Magic";
  public const string HOUSES = "Houses";
  public const string OUTFITS = "Outfits";
  public const string STAFFS = "Wands";
  /// <summary>
  /// COINS holds "CoinsMenu" rather than "Coins", so matching on the constant's name misses it.
  /// </summary>
  public const string COINS = "CoinsMenu";
  public const string INSUFFUCIENT_COINS = "InsufficientCoins";
  public const string MISSIONS = "Missions";
  public const string STATS = "Stats";
  public const string GAMECENTER = "Gamecenter";
	public const string DRANOTRO = "DranoTro";
	public const string ZENVALOR = "ZenvaLor";

  /// <summary>
  /// SELECTABLE_SHOP_ITEM holds "SelectableBuyShopItem", which adds a word its name lacks.
  /// </summary>
  public const string CONSUMABLE_SHOP_ITEM = "ConsumableShopItem";
  public const string UPGRADABLE_SHOP_ITEM = "UpgradableShopItem";
  public const string SINGLE_BUY_SHOP_ITEM = "SingleBuyShopItem";
  public const string SELECTABLE_SHOP_ITEM = "SelectableBuyShopItem";
  public const string HOUSE_SHOP_ITEM = "HouseShopItem";
  public const string MISSION_UNLOCK_SHOP_ITEM = "MissionUnlockShopItem";

  /// <summary>
  /// IAP_CONSUMABLE_SHOP_ITEM and IAP_NON_CONSUMABLE_SHOP_ITEM hold the same string, so their
  /// values cannot tell them apart.
  /// </summary>
  public const string IAP_CONSUMABLE_SHOP_ITEM = "InAppPurchaseShopItem";
  public const string IAP_NON_CONSUMABLE_SHOP_ITEM = "InAppPurchaseShopItem";
  public const string IAP_HOUSE_SHOP_ITEM = "InAppPurchaseHouseShopItem";

  /// <summary>
  /// This is the same string as LanguageName.IAP_RESTORE_PURCHASES.
  /// </summary>
  public const string IAP_RESTORE_PURCHASES = "InAppPurchaseRestorePurchases";

  public const string IAP_REMOVE_ADS_SHOP_ITEM = "InAppPurchaseRemoveAdsShopItem";

  /// <summary>
  /// Eight divider keys, each a colour word followed by Divider, with the red key also having Slim
  /// and Large variants.
  /// </summary>
  public const string GREEN_DIVIDER = "GreenDivider";
  public const string BLUE_DIVIDER = "BlueDivider";
  public const string RED_DIVIDER = "RedDivider";
  public const string RED_SLIM_DIVIDER = "RedSlimDivider";
  public const string RED_LARGE_DIVIDER = "RedLargeDivider";
  public const string ORANGE_DIVIDER = "OrangeDivider";
  public const string YELLOW_DIVIDER = "YellowDivider";
  public const string BLACK_DIVIDER = "BlackDivider";

  public const string TEXT_ITEM = "TextItem";
  public const string COLORED_TEXT_ITEM = "ColoredTextItem";
  public const string WORLD_ITEM_LIST = "WorldItemList";
  public const string WORLD_UNLOCK_ITEM = "WorldUnlockItem";
  public const string WORLD_SCORE_BOARD = "WorldScoreBoard";
  public const string AD_INFORMATION = "AdInformation";
  public const string HOUSE = "House";

  public const string LEADERBOARD_ITEM = "LeaderboardItem";
  public const string LEADERBOARD_SPINNER = "LeaderboardSpinner";
  public const string LEADERBOARD = "Leaderboard";
  public const string LEADERBOARD_TOP = "LeaderboardTop";
  public const string LEADERBOARD_BOTTOM = "LeaderboardBottom";

  /// <summary>
  /// This is the same string as LanguageName.GAMECENTER_BUTTON and differs from GAMECENTER, which
  /// holds "Gamecenter".
  /// </summary>
  public const string GAMECENTER_BUTTON = "GameCenterButton";

  public const string STATISTICS_ITEM = "StatisticsItem";
  public const string STATISTICS_TOP = "StatisticsTop";
  public const string STATISTICS_BOTTOM = "StatisticsBottom";
  public const string STATISTICS_RESET = "StatisticsReset";

  public const string LANGUAGE = "Language";
  public const string SELECT_LANGUAGE = "SelectLanguage";

  public const string FREE_COINS = "FreeCoins";
  public const string FACEBOOK = "Facebook";
  public const string TWITTER = "Twitter";
  public const string MORE_GAMES = "MoreGames";
  public const string RATE_US = "RateUs";
  public const string QUALITY = "Quality";

  // Generic ScrollbarMenu
  public const string SUB_MENU_WITH_SCROLLBAR = "SubMenuWithScrollbar";

  // Missions menu
  public const string ACTIVE_MISSION = "ActiveMission";
  public const string NO_ACTIVE_MISSIONS = "NoActiveMissions";
  /// <summary>
  /// STARS_EARNED holds "BricksEarned"; the name and value use different words, so tracing its use
  /// needs a search on both.
  /// </summary>
  public const string STARS_EARNED = "BricksEarned";
  /// <summary>
  /// SHOP_LIST holds an uppercase value, unlike the PascalCase keys around it.
  /// </summary>
  public const string SHOP_LIST = "SHOP_LIST";
  
  /// <summary>
  /// These three constants use PascalCase names, unlike the rest, and each value equals its name.
  /// </summary>
  public const string ModifyNickname = "ModifyNickname";
  public const string ConfirmModification = "ConfirmModification";
  public const string MenuItemModifyNickname = "MenuItemModifyNickname";
}
