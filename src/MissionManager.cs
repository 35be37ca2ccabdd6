using System.Collections.Generic;

/// <summary>
/// Keeps the mission sets per world. Each world shows three missions at a time in its vars
/// world id + "ActiveMission1".."3"; the selected world's are copied to "ActiveMission1".."3" and
/// are the ones watched. Master missions are handed out once the world's first level is done.
/// </summary>
public class MissionManager : Singleton<MissionManager> {
	public const int ACTIVE_MISSION_COUNT = 3;

	/// <summary>
	/// While set, a change of the selected world does not switch the watched missions (used while
	/// worlds are reset or unlocked in bulk); Reset clears it.
	/// </summary>
	public bool ignoreWorldChange = false;

	private Dictionary<string, MissionSet> _missionSets = new Dictionary<string, MissionSet>();
	private List<Mission> _missions = new List<Mission>();

	void Start() {
		DontDestroyOnLoad(transform.gameObject);
	}

	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener("SelectedWorld", _HandleWorldChange);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_READY, _HandleWorldChange);
		}
	}

	/// <summary>
	/// Registers the missions' vars and the world's active mission vars.
	/// </summary>
	public void RegisterMissionSet(MissionSet missionSet) {
		_missionSets.Add(missionSet.worldId, missionSet);
		foreach (Mission mission in missionSet.missions) {
			mission.Init(missionSet.worldId);
			_missions.Add(mission);
		}
		for (int i = 1; i <= ACTIVE_MISSION_COUNT; i++) {
			string varName = missionSet.worldId + "ActiveMission" + i;
			Singleton<VarManager>.Instance.RegisterVar<string>(new VarData<string>(varName, string.Empty));
			Singleton<SaveDataManager>.Instance.RegisterVar(varName);
			Singleton<SaveDataManager>.Instance.RegisterSaveEvent(varName);
		}
	}

	/// <summary>
	/// Starts watching the selected world's missions, again once the save data is loaded and on
	/// every change of world.
	/// </summary>
	public void Init() {
		Singleton<EventManager>.Instance.AddEventListener("SelectedWorld", _HandleWorldChange);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_READY, _HandleWorldChange);
		_UpdateActiveMissions();
	}

	public MissionSet GetMissionSetForWorld(string worldName) {
		MissionSet missionSet;
		_missionSets.TryGetValue(worldName, out missionSet);
		return missionSet;
	}

	/// <summary>
	/// The mission whose id the string var holds, or null.
	/// </summary>
	public Mission GetMissionByVarName(string varName) {
		return _GetMissionById(Singleton<VarManager>.Instance.GetVar<string>(varName));
	}

	public List<Mission> GetMissionsToFinish(string worldName) {
		List<Mission> missionsToFinish = new List<Mission>();
		MissionSet missionSet = GetMissionSetForWorld(worldName);
		if (missionSet != null) {
			foreach (Mission mission in missionSet.missions) {
				if (mission.toFinish) {
					missionsToFinish.Add(mission);
				}
			}
		}
		return missionsToFinish;
	}

	public bool hasMissionsToFinish {
		get {
			return GetMissionsToFinish(Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld")).Count > 0;
		}
	}

	/// <summary>
	/// Completes the mission at once (e.g. when bought), so it is finished on the next mission update.
	/// </summary>
	public void ForceFinishMission(Mission mission) {
		mission.Complete();
	}

	/// <summary>
	/// Finishes a completed mission and hands out the next one in its place.
	/// </summary>
	public void FinishMission(Mission mission) {
		mission.Finish();
		_UpdateActiveMissions();
	}

	/// <summary>
	/// Called after the vars were reset: hands out the first missions again.
	/// </summary>
	public void Reset() {
		_UpdateActiveMissions();
		ignoreWorldChange = false;
	}

	private Mission _GetMissionById(string id) {
		foreach (Mission mission in _missions) {
			if (mission.id == id) {
				return mission;
			}
		}
		return null;
	}

	private void _HandleWorldChange(BaseEvent evt) {
		if (!ignoreWorldChange) {
			_UpdateActiveMissions();
		}
	}

	private void _UpdateActiveMissions() {
		foreach (Mission mission in _missions) {
			mission.DeActivate();
		}

		string selectedWorld = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
		MissionSet missionSet = GetMissionSetForWorld(selectedWorld);
		for (int i = 1; i <= ACTIVE_MISSION_COUNT; i++) {
			string missionId = string.Empty;
			if (missionSet != null) {
				Mission mission = _FillActiveMission(missionSet, missionSet.worldId + "ActiveMission" + i);
				if (mission != null) {
					mission.Activate();
					missionId = mission.id;
				}
			}
			Singleton<VarManager>.Instance.SetVar<string>("ActiveMission" + i, missionId);
		}
	}

	/// <summary>
	/// A finished mission leaves its place to the first one not finished nor shown elsewhere.
	/// </summary>
	private Mission _FillActiveMission(MissionSet missionSet, string varName) {
		Mission mission = GetMissionByVarName(varName);
		if (mission != null && !mission.finished) {
			return mission;
		}

		mission = null;
		bool masterMissionsOpen = Singleton<VarManager>.Instance.GetVar<int>(missionSet.worldId) >= 1;
		foreach (Mission candidate in missionSet.missions) {
			if (!candidate.finished && (masterMissionsOpen || !candidate.isMasterMission) && !_IsActiveMission(missionSet, candidate)) {
				mission = candidate;
				break;
			}
		}
		Singleton<VarManager>.Instance.SetVar<string>(varName, mission != null ? mission.id : string.Empty);
		return mission;
	}

	private bool _IsActiveMission(MissionSet missionSet, Mission mission) {
		for (int i = 1; i <= ACTIVE_MISSION_COUNT; i++) {
			if (Singleton<VarManager>.Instance.GetVar<string>(missionSet.worldId + "ActiveMission" + i) == mission.id) {
				return true;
			}
		}
		return false;
	}
}
