/*
 * Builds the "Wands" group from StaffManager.staffGroups, listing the special staff section before
 * the regular one, each under its own divider.
 */
using System.Collections;

public class InitStaffsMenuCommand : AbstractCommand {
	public InitStaffsMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup staffMenuGroup = new MenuGroup("Wands", -1);
		staffMenuGroup.AddMenuItem(new MenuDivider("STAFF_GROUP_SPECIAL", "BlueDivider"));
		// The as-cast yields null when the stored value is null or not an ArrayList; the divider
		// above is still added, leaving that section empty.
		ArrayList arrayList = Singleton<StaffManager>.Instance.staffGroups["STAFF_GROUP_SPECIAL"] as ArrayList;
		if (arrayList != null) {
			foreach (Staff staff in arrayList) {
				staffMenuGroup.AddMenuItem(staff);
			}
		}
		staffMenuGroup.AddMenuItem(new MenuDivider("STAFF_GROUP_REGULAR", "OrangeDivider"));
		arrayList = Singleton<StaffManager>.Instance.staffGroups["STAFF_GROUP_REGULAR"] as ArrayList;
		if (arrayList != null) {
			foreach (Staff staff in arrayList) {
				staffMenuGroup.AddMenuItem(staff);
			}
		}
		Singleton<MenuManager>.Instance.AddMenuGroup(staffMenuGroup);
	}
}
