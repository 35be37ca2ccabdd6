using System.Collections.Generic;

/// <summary>
/// A goal made of targets. With allTargetsRequired it is completed when every target is (and at
/// once when it has none), otherwise when any target is.
/// </summary>
public class Objective
{
    private string _id;
    private bool _allTargetsRequired;
    private List<ObjectiveTarget> _targets = new List<ObjectiveTarget>();

    public Objective(string idIn, bool allTargetsRequiredIn)
    {
        _id = idIn;
        _allTargetsRequired = allTargetsRequiredIn;
    }

    public string id
    {
        get { return _id; }
    }

    public bool isCompleted
    {
        get
        {
            foreach (ObjectiveTarget target in _targets)
            {
                if (target.isCompleted != _allTargetsRequired)
                {
                    return !_allTargetsRequired;
                }
            }
            return _allTargetsRequired;
        }
    }

    /// <summary>
    /// The target starts watching as it is added.
    /// </summary>
    public void AddTarget(ObjectiveTarget target)
    {
        _targets.Add(target);
        target.Initialize(this);
    }

    /// <summary>
    /// Called by a target whose state changed; subclasses act on it.
    /// </summary>
    public virtual void TargetUpdated(ObjectiveTarget target)
    {
    }
}
