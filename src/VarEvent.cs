/// <summary>
/// Dispatched by VarData whenever a var is set: the type is the var's name, the data its VarData.
/// </summary>
public class VarEvent<T> : BaseEvent {

	public VarEvent(string varNameIn, VarData<T> varDataIn) : base(varNameIn, varDataIn) {
	}
}
