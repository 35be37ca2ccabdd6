/// <summary>
/// Statistics row showing a var's value, through the formatter when one is given; isEvenItem
/// alternates the look of neighbouring rows.
/// </summary>
public class StatisticsItem : DataItem {
	private string _varName;
	private IValueFormatter _formatter;
	private bool _isEvenItem;

	public StatisticsItem(string varNameIn, string idIn, IValueFormatter formatterIn, bool isEvenItemIn) : base(idIn) {
		_varName = varNameIn;
		_formatter = formatterIn;
		_isEvenItem = isEvenItemIn;
	}

	public string varName {
		get { return _varName; }
	}

	public bool isEvenItem {
		get { return _isEvenItem; }
	}

	public virtual object value {
		get { return Singleton<VarManager>.Instance.GetVarGeneric(_varName); }
	}

	public string formattedValue {
		get { return _formatter != null ? _formatter.format(value) : value.ToString(); }
	}
}
