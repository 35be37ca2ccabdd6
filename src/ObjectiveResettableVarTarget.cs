/// <summary>
/// Extends the var-comparison target so that named events re-baseline it. Each reset event
/// recaptures the var's current value as the start value and, when relative, as the relative value.
/// The listeners are added in the constructor, before Initialize.
/// </summary>
public class ObjectiveResettableVarTarget : ObjectiveVarTarget
{
    public ObjectiveResettableVarTarget(string varNameIn, float targetValueIn, string[] resetEventNames, 
        ComparisonType comparisonTypeIn = ComparisonType.GREATER_THAN_OR_EQUAL, 
        bool relativeIn = false, string replaceTextIn = null, 
        ValueDirection valueDirectionIn = ValueDirection.ASCENDING) : 
        base(varNameIn, targetValueIn, comparisonTypeIn, relativeIn, replaceTextIn, valueDirectionIn)
    {
        // An empty array adds no listeners.
        for(int i = 0; i < resetEventNames.Length; i++)
        {
            Singleton<EventManager>.Instance.AddEventListener(resetEventNames[i], _HandleResetEvent);
        }
    }

    protected void _HandleResetEvent(BaseEvent evt)
    {
        _startValue = Singleton<VarManager>.Instance.GetVarFloat(_varName);

        if(_relative == true)
        {
            _relativeValue = Singleton<VarManager>.Instance.GetVarFloat(_varName);
        }
    }
}
