/// <summary>
/// Compares a bool var with a value, whichever way it changes.
/// </summary>
public class ObjectiveBoolVarTarget : ObjectiveVarTarget
{
    private bool _target;

    public ObjectiveBoolVarTarget(string varNameIn, bool targetIn, ComparisonType comparisonTypeIn = ComparisonType.EQUAL, string replaceTextIn = null) :
        base(varNameIn, 0f, comparisonTypeIn, false, replaceTextIn, ValueDirection.FREE)
    {
        _target = targetIn;
    }

    protected override bool _GetIsCompleted()
    {
        return _Compare(Singleton<VarManager>.Instance.GetVar<bool>(_varName).CompareTo(_target));
    }
}
