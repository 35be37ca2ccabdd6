/// <summary>
/// Base of every menu entry and game record; the id names the entry (and, in menus, the layout that
/// renders it).
/// </summary>
[System.Serializable]
public class DataItem {
	private string _id;

	public DataItem(string idIn) {
		_id = idIn;
	}

	public string id {
		get { return _id; }
	}
}
