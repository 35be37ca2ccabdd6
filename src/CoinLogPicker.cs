/// <summary>
/// Constant picker whose editor label is set to "CoinLog Name".
/// </summary>
[System.Serializable]
public class CoinLogPicker : ConstantPicker {
	
	public CoinLogPicker()
	{
		editorName = "CoinLog Name";
	}
}
