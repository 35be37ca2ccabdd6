using System;

/// <summary>
/// Watches a var in VarManager. Relative targets compare the change since the start instead of
/// the value. Unless the direction is FREE, the var must also have moved that way from its start
/// value (NONE: not moved).
/// </summary>
public class ObjectiveVarTarget : ObjectiveTarget
{
    protected string _varName;
    protected float _targetValue;
    protected ComparisonType _comparisonType;
    protected bool _relative;
    protected ValueDirection _valueDirection;
    protected float _startValue;
    protected float _relativeValue;

    public ObjectiveVarTarget(string varNameIn, float targetValueIn, ComparisonType comparisonTypeIn = ComparisonType.GREATER_THAN_OR_EQUAL,
        bool relativeIn = false, string replaceTextIn = null, ValueDirection valueDirectionIn = ValueDirection.ASCENDING) : base(replaceTextIn)
    {
        _varName = varNameIn;
        _targetValue = targetValueIn;
        _comparisonType = comparisonTypeIn;
        _relative = relativeIn;
        _valueDirection = valueDirectionIn;
    }

    public override void Initialize(Objective parentObjectiveIn)
    {
        base.Initialize(parentObjectiveIn);
        _startValue = Singleton<VarManager>.Instance.GetVarFloat(_varName);
        _relativeValue = _startValue;
        Singleton<EventManager>.Instance.AddEventListener(_varName, _HandleVarChange);
    }

    private void _HandleVarChange(BaseEvent evt)
    {
        if (_GetIsCompleted())
        {
            _TargetCompleted();
        }
        else
        {
            _TargetFailed();
        }
    }

    protected override bool _GetIsCompleted()
    {
        float value = Singleton<VarManager>.Instance.GetVarFloat(_varName);
        if (_valueDirection != ValueDirection.FREE && Math.Sign(value - _startValue) != (int)_valueDirection)
        {
            return false;
        }
        if (_relative)
        {
            value -= _relativeValue;
        }
        return _Compare(value.CompareTo(_targetValue));
    }

    /// <summary>
    /// Reads the sign of a CompareTo result (var against target) through the comparison type.
    /// </summary>
    protected bool _Compare(int order)
    {
        switch (_comparisonType)
        {
            case ComparisonType.NOT_EQUAL: return order != 0;
            case ComparisonType.LESS_THAN: return order < 0;
            case ComparisonType.LESS_THAN_OR_EQUAL: return order <= 0;
            case ComparisonType.GREATER_THAN: return order > 0;
            case ComparisonType.GREATER_THAN_OR_EQUAL: return order >= 0;
            default: return order == 0;
        }
    }
}
