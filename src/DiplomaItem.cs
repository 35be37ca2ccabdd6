/// <summary>
/// Menu row with a world's diploma: the bricks earned toward its level and its seal.
/// </summary>
public class DiplomaItem : DataItem {
	private string _worldId;

	public DiplomaItem(string worldIdIn, string idIn) : base(idIn) {
		_worldId = worldIdIn;
	}

	public string worldId {
		get { return _worldId; }
	}
}
