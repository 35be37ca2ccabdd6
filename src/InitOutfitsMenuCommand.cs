/// <summary>
/// Registers an "Outfits" group holding only a blue divider; InitWardrobeMenuCommand builds a group
/// under the same id.
/// </summary>
public class InitOutfitsMenuCommand : AbstractCommand {
	public InitOutfitsMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		MenuGroup wardrobeGroup = new MenuGroup("Outfits", -1);
		wardrobeGroup.AddMenuItem(new MenuDivider("Outfits", "BlueDivider"));
		Singleton<MenuManager>.Instance.AddMenuGroup(wardrobeGroup);
	}
}
