/// <summary>
/// Pairs a var name with a fixed value; VarTarget&lt;T&gt;.SetToTarget writes it to VarManager
/// under that name, and the base SetToTarget does nothing.
/// </summary>
public class VarTarget
{
	protected string	_varName;
	
	public VarTarget(string varNameIn)
	{
		_varName = varNameIn;
	}
	
	public string varName
	{
		get { return _varName; }
	}

	public virtual void SetToTarget()
	{}
}

public class VarTarget<T> : VarTarget
{
	private T	_targetValue;
	
	public VarTarget(string varNameIn, T targetValueIn) : base(varNameIn)
	{
		_targetValue = targetValueIn;
	}
	
	public override void SetToTarget()
	{
		VarManager.Instance.SetVar<T>(_varName, _targetValue);
	}
}
