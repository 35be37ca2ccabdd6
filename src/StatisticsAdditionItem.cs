/// <summary>
/// Statistics row showing the sum of two vars, e.g. coins earned in games plus coins earned for
/// level ups.
/// </summary>
public class StatisticsAdditionItem : StatisticsItem {
	private string _addedVarName;

	public StatisticsAdditionItem(string varNameIn, string addedVarNameIn, string idIn, IValueFormatter formatterIn, bool isEvenItemIn) : base(varNameIn, idIn, formatterIn, isEvenItemIn) {
		_addedVarName = addedVarNameIn;
	}

	public override object value {
		get { return Singleton<VarManager>.Instance.GetVarFloat(varName) + Singleton<VarManager>.Instance.GetVarFloat(_addedVarName); }
	}
}
