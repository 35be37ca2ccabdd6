/*
 * Builds the "InsufficientCoins" group, which offers three fixed coin packs beneath a red divider
 * when SettingsManager.useIAP is on; with it off, only the divider is added.
 */
using System.Collections;

public class InitInsufficientCoinsMenuCommand : AbstractCommand {
	public InitInsufficientCoinsMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup insufficientCoinsGroup = new MenuGroup("InsufficientCoins", -1);
		if (Singleton<SettingsManager>.Instance.useIAP) {
			insufficientCoinsGroup.AddMenuItem(new MenuDivider("AdInformation", "AdInformation"));
		}
		insufficientCoinsGroup.AddMenuItem(new MenuDivider("InsufficientCoins", "RedDivider"));
		if (Singleton<SettingsManager>.Instance.useIAP) {
			ArrayList arrayList = new ArrayList();
			// Packs are looked up by product id in normal, large, huge order. A lookup that
			// returns null is skipped below, so an unknown id simply drops that pack.
			arrayList.Add(Singleton<InAppPurchaseManager>.Instance.GetInAppPurchaseByProductId("WA_IAP_COIN_PACK_NORMAL"));
			arrayList.Add(Singleton<InAppPurchaseManager>.Instance.GetInAppPurchaseByProductId("WA_IAP_COIN_PACK_LARGE"));
			arrayList.Add(Singleton<InAppPurchaseManager>.Instance.GetInAppPurchaseByProductId("WA_IAP_COIN_PACK_HUGE"));
			foreach (InAppPurchase inAppPurchase in arrayList) {
				if (inAppPurchase != null) {
					insufficientCoinsGroup.AddMenuItem(inAppPurchase);
				}
			}
		}
		Singleton<MenuManager>.Instance.AddMenuGroup(insufficientCoinsGroup);
	}
}
