/// <summary>
/// Menu row for the mission whose id the string var holds; the id names the row's layout.
/// </summary>
public class ActiveMission : DataItem {
	private string _varName;

	public ActiveMission(string varNameIn, string idIn) : base(idIn) {
		_varName = varNameIn;
	}

	public string varName {
		get { return _varName; }
	}
}
