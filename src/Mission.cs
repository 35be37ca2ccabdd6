/// <summary>
/// One mission of a world. Its int var (named by its id) counts the times it was finished; its
/// id + STARS_TO_SHOW var holds the stars earned but not yet shown on the mission update screen.
/// </summary>
public class Mission
{
	public const string STARS_TO_SHOW = "StarsToShow";

	public delegate void MissionHandler(Mission mission);
	/// <summary>
	/// Raised when a target's progress or state changed.
	/// </summary>
	public event MissionHandler OnUpdated;

	private string _id;
	private string _languageName;
	private MissionTarget[] _targets;
	private bool _isMasterMission;
	private int _missionValue;
	private string _worldId;
	private bool _active;

	/// <summary>
	/// The name is the language text under languageNameIn (the id when null), with "{VALUE}" set to
	/// the first target's value.
	/// </summary>
	public Mission(string idIn, string languageNameIn, MissionTarget[] targetsIn, bool isMasterMissionIn = false, int missionValueIn = 1)
	{
		_id = idIn;
		_languageName = languageNameIn ?? idIn;
		_targets = targetsIn;
		_isMasterMission = isMasterMissionIn;
		_missionValue = missionValueIn;
	}

	public string id
	{
		get { return _id; }
	}

	public string worldId
	{
		get { return _worldId; }
	}

	public bool isMasterMission
	{
		get { return _isMasterMission; }
	}

	public int missionValue
	{
		get { return _missionValue; }
	}

	public bool finished
	{
		get { return Singleton<VarManager>.Instance.GetVar<int>(_id) > 0; }
	}

	/// <summary>
	/// Completed, waiting to be finished on the mission update screen.
	/// </summary>
	public bool toFinish
	{
		get { return Singleton<VarManager>.Instance.GetVar<int>(_id + STARS_TO_SHOW) > 0; }
	}

	public void Init(string worldIdIn)
	{
		_worldId = worldIdIn;
		_RegisterSavedVar(_id);
		_RegisterSavedVar(_id + STARS_TO_SHOW);
		foreach (MissionTarget target in _targets)
		{
			target.Init(this);
		}
	}

	private void _RegisterSavedVar(string varName)
	{
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>(varName, 0));
		Singleton<SaveDataManager>.Instance.RegisterVar(varName);
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent(varName);
	}

	public string GetName()
	{
		string text = Singleton<LanguageManager>.Instance.GetById(_languageName).Replace("{VALUE}", _targets[0].GetTargetValue().ToString());
		foreach (MissionTarget target in _targets)
		{
			if (target.replace != null)
			{
				text = text.Replace(target.replace, target.GetReplaceValue().ToString());
			}
		}
		return text;
	}

	/// <summary>
	/// Finished and completed missions do not start watching again.
	/// </summary>
	public void Activate()
	{
		if (_active || finished || toFinish)
		{
			return;
		}
		_active = true;
		int level = Singleton<VarManager>.Instance.GetVar<int>(_id);
		foreach (MissionTarget target in _targets)
		{
			target.Activate(level);
		}
	}

	public void DeActivate()
	{
		if (!_active)
		{
			return;
		}
		_active = false;
		foreach (MissionTarget target in _targets)
		{
			target.DeActivate();
		}
	}

	public void TargetUpdated()
	{
		if (OnUpdated != null)
		{
			OnUpdated(this);
		}
	}

	/// <summary>
	/// Completes the mission once every target holds.
	/// </summary>
	public void TargetCompleted()
	{
		foreach (MissionTarget target in _targets)
		{
			if (!target.isCompleted())
			{
				TargetUpdated();
				return;
			}
		}
		Complete();
	}

	/// <summary>
	/// Marks the mission to be finished; the star shows on the mission update screen.
	/// </summary>
	public void Complete()
	{
		if (finished || toFinish)
		{
			return;
		}
		DeActivate();
		Singleton<VarManager>.Instance.SetVar<int>(_id + STARS_TO_SHOW, 1);
		TargetUpdated();
		Singleton<EventManager>.Instance.DispatchEvent(new MissionEvent(MissionEvent.COMPLETED, this));
	}

	/// <summary>
	/// Turns the shown star into a brick earned for the world and overall.
	/// </summary>
	public void Finish()
	{
		Singleton<VarManager>.Instance.SetVar<int>(_id + STARS_TO_SHOW, 0);
		foreach (MissionTarget target in _targets)
		{
			target.Finish();
		}
		Singleton<VarManager>.Instance.AddToVar<int>(_worldId + "BricksEarned", 1);
		Singleton<VarManager>.Instance.AddToVar<int>("BricksEarned", 1);
		Singleton<VarManager>.Instance.AddToVar<int>(_id, 1);
	}
}
