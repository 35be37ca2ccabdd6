using UnityEngine;

/// <summary>
/// The rows shown under a world: its own menu group if it has one, otherwise a divider, its three
/// active missions and its diploma.
/// </summary>
public class WorldItemList : MonoBehaviour {
	private MissionRenderer[] _missionRenderers;

	public MissionRenderer[] missionRenderers {
		get { return _missionRenderers; }
	}

	public void Init(World world) {
		MenuGroup menuGroup = Singleton<WorldManager>.Instance.GetMenuGroup(world.id);
		if (menuGroup == null) {
			menuGroup = new MenuGroup("Missions", -1);
			menuGroup.AddMenuItem(new MenuDivider(world.id, "RedLargeDivider"));
			for (int i = 1; i <= MissionManager.ACTIVE_MISSION_COUNT; i++) {
				menuGroup.AddMenuItem(new ActiveMission(world.id + "ActiveMission" + i, "ActiveMission"));
			}
			menuGroup.AddMenuItem(new DiplomaItem(world.id, "BricksEarned"));
		}
		GetComponentInChildren<SubMenu>().CreateSubMenu(menuGroup);
		_missionRenderers = GetComponentsInChildren<MissionRenderer>();
	}
}
