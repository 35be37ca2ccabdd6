/// <summary>
/// Compares a string var with a value (ordinal), whichever way it changes.
/// </summary>
public class ObjectiveStringVarTarget : ObjectiveVarTarget
{
    private string _target;

    public ObjectiveStringVarTarget(string varNameIn, string targetIn, ComparisonType comparisonTypeIn = ComparisonType.EQUAL, string replaceTextIn = null) :
        base(varNameIn, 0f, comparisonTypeIn, false, replaceTextIn, ValueDirection.FREE)
    {
        _target = targetIn;
    }

    protected override bool _GetIsCompleted()
    {
        return _Compare(string.CompareOrdinal(Singleton<VarManager>.Instance.GetVar<string>(_varName), _target));
    }
}
