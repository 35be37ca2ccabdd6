/*
 * Shows the mission named by its menu item's active mission var and keeps the label in step with
 * it. SetData and _ShowNextMission both look the mission up through MissionManager, so once Finish
 * hands a replacement into the same var, the row picks it up, and _SetMission moves the OnUpdated
 * subscription to it.
 */
using UnityEngine;

/// <summary>
/// Row of an active mission. Finish turns the mission's star into a brick and, after a moment,
/// shows the mission handed out in its place.
/// </summary>
public class MissionRenderer : MenuItemRenderer {
	private const float _FINISH_TIME = 1f;

	public delegate void MissionRendererHandler(MissionRenderer missionRenderer);
	public event MissionRendererHandler OnMissionAnimatedIn;
	public event MissionRendererHandler OnNoNewMissionAvailable;

	private UILabel _label;
	private Mission _mission;

	public Mission mission {
		get { return _mission; }
	}

	protected override void _Init() {
		base._Init();
		_label = GetComponentInChildren<UILabel>();
	}

	public override void SetData(DataItem item) {
		_SetMission(Singleton<MissionManager>.Instance.GetMissionByVarName(activeMission.varName));
	}

	protected override void _Cleanup() {
		_SetMission(null);
	}

	/// <summary>
	/// skipAnimation shows the next mission at once.
	/// </summary>
	public void Finish(bool skipAnimation) {
		// FinishMission already fills the slot's var with the replacement, so the later lookup
		// finds it.
		Singleton<MissionManager>.Instance.FinishMission(_mission);
		if (skipAnimation) {
			_ShowNextMission();
		} else {
			// Invoke finds the method by its name, so renaming _ShowNextMission breaks this call.
			Invoke("_ShowNextMission", _FINISH_TIME);
		}
	}

	private void _ShowNextMission() {
		_SetMission(Singleton<MissionManager>.Instance.GetMissionByVarName(activeMission.varName));
		if (_mission == null) {
			if (OnNoNewMissionAvailable != null) {
				OnNoNewMissionAvailable(this);
			}
		} else if (OnMissionAnimatedIn != null) {
			OnMissionAnimatedIn(this);
		}
	}

	private void _SetMission(Mission mission) {
		// Unsubscribing first keeps a released mission from rewriting this label.
		if (_mission != null) {
			_mission.OnUpdated -= _HandleMissionUpdated;
		}
		_mission = mission;
		if (_mission != null) {
			_mission.OnUpdated += _HandleMissionUpdated;
		}
		if (_label != null) {
			_label.text = _mission != null ? _mission.GetName() : string.Empty;
		}
	}

	private void _HandleMissionUpdated(Mission mission) {
		_label.text = mission.GetName();
	}

	private ActiveMission activeMission {
		get { return _menuItem as ActiveMission; }
	}
}
