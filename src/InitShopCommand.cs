/*
 * Registers the "Magic" shop group: a STATS section with mana and health upgrades, then an
 * UPGRADES section with four more. Each UpgradableShopItem is given its own int array.
 */
using System.Collections.Generic;

public class InitShopCommand : AbstractCommand {
	public InitShopCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup shopGroup = new MenuGroup("Magic", -1);
		shopGroup.AddMenuItem(new MenuDivider("STATS", "RedDivider"));
		// Only mana has six array entries, its own template and an unlock condition: the bool var
		// TUTORIAL_MANA must equal true. The others pass null here.
		shopGroup.AddMenuItem(new UpgradableShopItem("UpgradableMana", new int[] { 1000, 2500, 5000, 10000, 15000, 20000 }, new List<ObjectiveTarget> { new ObjectiveBoolVarTarget("TUTORIAL_MANA", true, ComparisonType.EQUAL, null) }, "UpgradableMana"));
		shopGroup.AddMenuItem(new UpgradableShopItem("UpgradableHealth", new int[] { 1000, 5000, 10000 }, null, "UpgradableShopItem"));
		shopGroup.AddMenuItem(new MenuDivider("UPGRADES", "BlueDivider"));
		shopGroup.AddMenuItem(new UpgradableShopItem("UpgradableStabilize", new int[] { 1750, 4500, 10000 }, null, "UpgradableShopItem"));
		shopGroup.AddMenuItem(new UpgradableShopItem("UpgradableGoldenBricks", new int[] { 2000, 5500, 12500 }, null, "UpgradableShopItem"));
		shopGroup.AddMenuItem(new UpgradableShopItem("UpgradableMiniBase", new int[] { 2200, 6500, 15000 }, null, "UpgradableShopItem"));
		shopGroup.AddMenuItem(new UpgradableShopItem("UpgradableLongBricks", new int[] { 2500, 7500, 16500 }, null, "UpgradableShopItem"));
		Singleton<MenuManager>.Instance.AddMenuGroup(shopGroup);
	}
}
