using System.Collections.Generic;

/// <summary>
/// The missions of one world, in the order they are handed out.
/// </summary>
public class MissionSet
{
	private string _worldId;
	private List<Mission> _missions;

	public MissionSet(string worldIdIn, List<Mission> missionsIn)
	{
		_worldId = worldIdIn;
		_missions = missionsIn;
	}

	public string worldId
	{
		get { return _worldId; }
	}

	public List<Mission> missions
	{
		get { return _missions; }
	}
}
