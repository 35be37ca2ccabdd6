/// <summary>
/// Purchase and group IDs as string constants, where callers must go by the values rather than the
/// names. REMOVE_ADS holds a lowercase ID, GROUP_GENERAL has no WA_IAP_ prefix, and the coin pack
/// size words shift by one step: COIN_PACK_LARGE holds the ID ending in HUGE, COIN_PACK_MEDIUM the
/// one ending in LARGE, and COIN_PACK_SMALL the one ending in NORMAL.
/// </summary>
public class InAppPurchaseId
{
	public const string REMOVE_ADS = "wa_iap_remove_ads";

	public const string GROUP_GENERAL = "GROUP_GENERAL";
	public const string COIN_PACK_MILLIONAIRE = "WA_IAP_COIN_PACK_MILLIONAIRE";
	public const string COIN_PACK_ULTIMATE = "WA_IAP_COIN_PACK_ULTIMATE";
	public const string COIN_PACK_LARGE = "WA_IAP_COIN_PACK_HUGE";
	public const string COIN_PACK_MEDIUM = "WA_IAP_COIN_PACK_LARGE";
	public const string COIN_PACK_SMALL = "WA_IAP_COIN_PACK_NORMAL";
	public const string COIN_DOUBLER = "WA_IAP_COIN_DOUBLER";
	public const string DOUBLE_POWERUP_SLOT = "WA_IAP_DOUBLE_POWERUP_SLOT";
	public const string CLOUD_CASTLE = "WA_IAP_CLOUD_CASTLE";
	public const string STARTER_PACK = "WA_IAP_STARTER_PACK";
	public const string LEPRECHAUN_PACK = "WA_IAP_LEPRECHAUN_PACK";
	public const string GROUP_COINS = "WA_IAP_GROUP_COINS";
	public const string GROUP_UPGRADES = "WA_IAP_GROUP_UPGRADES";
	public const string GROUP_EXCLUSIVE_ITEMS = "WA_IAP_GROUP_EXCLUSIVE_ITEMS";
	public const string GROUP_PACKS = "WA_IAP_GROUP_PACKS";
}
