/// <summary>
/// Follows StateEvent.CHANGE once Initialize subscribes, calling _TargetCompleted when the new
/// state name equals the target and _TargetFailed for any other. The listener stays, so leaving the
/// target state later reports failure.
/// </summary>
public class ObjectiveStateTarget : ObjectiveTarget
{
    private string _targetStateName;
    private string _currentStateName = "";

    public ObjectiveStateTarget(string targetStateNameIn, string replaceTextIn = null) : base(replaceTextIn)
    {
        _targetStateName = targetStateNameIn;
    }

    public override void Initialize(Objective parentObjectiveIn)
    {
        base.Initialize(parentObjectiveIn);

        Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);
    }

    private void _HandleStateChange(BaseEvent evt)
    {
        _currentStateName = (evt as StateEvent).stateName;
        if (_currentStateName == _targetStateName)
            _TargetCompleted();
        else
            _TargetFailed();
    }
}
