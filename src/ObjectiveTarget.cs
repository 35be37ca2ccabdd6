/// <summary>
/// One condition of an Objective. Subclasses either report through _TargetCompleted and
/// _TargetFailed or work out the state themselves in _GetIsCompleted.
/// </summary>
public class ObjectiveTarget
{
    protected Objective _parentObjective;
    protected string _replaceText;
    private bool _completed;

    public ObjectiveTarget(string replaceTextIn = null)
    {
        _replaceText = replaceTextIn;
    }

    public virtual void Initialize(Objective parentObjectiveIn)
    {
        _parentObjective = parentObjectiveIn;
    }

    public bool isCompleted
    {
        get { return _GetIsCompleted(); }
    }

    protected virtual bool _GetIsCompleted()
    {
        return _completed;
    }

    protected void _TargetCompleted()
    {
        _completed = true;
        _parentObjective.TargetUpdated(this);
    }

    protected void _TargetFailed()
    {
        _completed = false;
        _parentObjective.TargetUpdated(this);
    }
}
