/*
 * Registers an "Outfits" group from WardrobeManager with three sections, masks then outfits then
 * hats. Each section sits under its own coloured divider and keeps list order.
 */
using System.Collections;

public class InitWardrobeMenuCommand : AbstractCommand {
	public InitWardrobeMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup menuGroup = new MenuGroup("Outfits", -1);
		menuGroup.AddMenuItem(new MenuDivider("MASKS", "BlueDivider"));
		ArrayList masks = Singleton<WardrobeManager>.Instance.masks;
		// Each typed foreach casts the ArrayList elements, so an entry of the wrong type throws
		// InvalidCastException.
		foreach (Mask mask in masks) {
			menuGroup.AddMenuItem(mask);
		}
		menuGroup.AddMenuItem(new MenuDivider("OUTFITS", "RedDivider"));
		ArrayList outfits = Singleton<WardrobeManager>.Instance.outfits;
		foreach (Outfit outfit in outfits) {
			menuGroup.AddMenuItem(outfit);
		}
		menuGroup.AddMenuItem(new MenuDivider("HATS", "OrangeDivider"));
		ArrayList hats = Singleton<WardrobeManager>.Instance.hats;
		foreach (Hat hat in hats) {
			menuGroup.AddMenuItem(hat);
		}
		Singleton<MenuManager>.Instance.AddMenuGroup(menuGroup);
	}
}
