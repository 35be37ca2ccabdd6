/*
 * Fills the "Houses" group with every entry of HouseManager.houses in list order; the typed
 * foreach casts each element to House and throws on any other type.
 */
using System.Collections;

public class InitHousesMenuCommand : AbstractCommand {
	public InitHousesMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup menuGroup = new MenuGroup("Houses", -1);
		menuGroup.AddMenuItem(new MenuDivider("HOUSES", "OrangeDivider"));
		ArrayList houses = Singleton<HouseManager>.Instance.houses;
		foreach (House house in houses) {
			menuGroup.AddMenuItem(house);
		}
		Singleton<MenuManager>.Instance.AddMenuGroup(menuGroup);
	}
}
