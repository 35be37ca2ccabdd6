/// <summary>
/// Registers the "Missions" group: a slim red divider, three ActiveMission slots that share one
/// template, and a bricks-earned data row.
/// </summary>
public class InitMissionMenuCommand : AbstractCommand {
	public InitMissionMenuCommand() : base(null, null) {
	}

	public override void Execute() {
		// Every other MenuGroup in these init commands passes -1 as the second argument; this one
		// passes 770.
		MenuGroup objectiveGroup = new MenuGroup("Missions", 770);
		objectiveGroup.AddMenuItem(new MenuDivider("MISSIONS", "RedSlimDivider"));
		objectiveGroup.AddMenuItem(new ActiveMission("ActiveMission1", "ActiveMission"));
		objectiveGroup.AddMenuItem(new ActiveMission("ActiveMission2", "ActiveMission"));
		objectiveGroup.AddMenuItem(new ActiveMission("ActiveMission3", "ActiveMission"));
		objectiveGroup.AddMenuItem(new DataItem("BricksEarned"));
		Singleton<MenuManager>.Instance.AddMenuGroup(objectiveGroup);
	}
}
