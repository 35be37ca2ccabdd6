/*
 * Builds the "CoinsMenu" group of store items and registers it with MenuManager. Purchases are
 * pulled from InAppPurchaseManager by group name, and each group follows a divider titled with
 * that same name, so sections run coins, upgrades, exclusive items, packs, then restore. Whether
 * store content appears depends on SettingsManager.useIAP, which is read again at each step.
 */
using System.Collections.Generic;
using UnityEngine;

public class InitCoinsMenuCommand : AbstractCommand {
	public InitCoinsMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup menuGroup = new MenuGroup("CoinsMenu", -1);
		if (Singleton<SettingsManager>.Instance.useIAP) {
			menuGroup.AddMenuItem(new MenuDivider("AdInformation", "AdInformation"));
		}
		// This divider is added even when useIAP is off, so the menu then holds only it and the
		// restore divider, with no purchases.
		menuGroup.AddMenuItem(new MenuDivider("WA_IAP_GROUP_COINS", "OrangeDivider"));
		if (Singleton<SettingsManager>.Instance.useIAP) {
			List<InAppPurchase> inAppPurchasesByGroupName = Singleton<InAppPurchaseManager>.Instance.GetInAppPurchasesByGroupName("WA_IAP_GROUP_COINS");
			// Items keep the order in which GetInAppPurchasesByGroupName returns them.
			foreach (InAppPurchase inAppPurchase in inAppPurchasesByGroupName) {
				menuGroup.AddMenuItem(inAppPurchase);
			}
		}
		if (Singleton<SettingsManager>.Instance.useIAP) {
			menuGroup.AddMenuItem(new MenuDivider("WA_IAP_GROUP_UPGRADES", "BlueDivider"));
			List<InAppPurchase> upgradePurchases = Singleton<InAppPurchaseManager>.Instance.GetInAppPurchasesByGroupName("WA_IAP_GROUP_UPGRADES");
			foreach (InAppPurchase inAppPurchase in upgradePurchases) {
				menuGroup.AddMenuItem(inAppPurchase);
			}
		}
		if (Singleton<SettingsManager>.Instance.useIAP) {
			menuGroup.AddMenuItem(new MenuDivider("WA_IAP_GROUP_EXCLUSIVE_ITEMS", "YellowDivider"));
			List<InAppPurchase> exclusiveItemPurchases = Singleton<InAppPurchaseManager>.Instance.GetInAppPurchasesByGroupName("WA_IAP_GROUP_EXCLUSIVE_ITEMS");
			foreach (InAppPurchase inAppPurchase in exclusiveItemPurchases) {
				menuGroup.AddMenuItem(inAppPurchase);
			}
		}
		if (Singleton<SettingsManager>.Instance.useIAP) {
			menuGroup.AddMenuItem(new MenuDivider("WA_IAP_GROUP_PACKS", "GreenDivider"));
			List<InAppPurchase> packPurchases = Singleton<InAppPurchaseManager>.Instance.GetInAppPurchasesByGroupName("WA_IAP_GROUP_PACKS");
			foreach (InAppPurchase inAppPurchase in packPurchases) {
				menuGroup.AddMenuItem(inAppPurchase);
			}
		}
		menuGroup.AddMenuItem(new MenuDivider("InAppPurchaseRestorePurchases", "RedDivider"));
		if (Singleton<SettingsManager>.Instance.useIAP) {
			// The restore entry is a plain ShopItem, not an InAppPurchase, and is added only when
			// useIAP is on.
			menuGroup.AddMenuItem(new ShopItem("InAppPurchaseRestorePurchases", "InAppPurchaseRestorePurchases"));
		}
		Singleton<MenuManager>.Instance.AddMenuGroup(menuGroup);
	}
}
