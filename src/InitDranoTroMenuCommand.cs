/*
 * Registers the "DranoTro" menu group: one red divider followed by three ShopItems whose ids
 * double as their template names, added in a fixed order.
 */
using UnityEngine;

public class InitDranoTroMenuCommand : AbstractCommand {
	public InitDranoTroMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup dranoTroGroup = new MenuGroup("DranoTro", -1);
		dranoTroGroup.AddMenuItem(new MenuDivider("DranoTro", "RedDivider"));
		dranoTroGroup.AddMenuItem(new ShopItem("Facebook", "Facebook"));
		dranoTroGroup.AddMenuItem(new ShopItem("Twitter", "Twitter"));
		dranoTroGroup.AddMenuItem(new ShopItem("RateUs", "RateUs"));
		Singleton<MenuManager>.Instance.AddMenuGroup(dranoTroGroup);
	}
}
