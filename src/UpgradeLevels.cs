/*
 * Row of level indicators bound to a level variable. Awake collects the child UpgradeLevel
 * components sorted by object name. Setting varName moves the event listener to that variable and
 * relights the row. Awake and varName can run in either order, because each refreshes only once
 * the other's data is present.
 */
using UnityEngine;
using System.Collections;

public class UpgradeLevels : MonoBehaviour
{
    private UpgradeLevel[] _levels;
    private string _varName;

    private void Awake()
    {
        _levels = gameObject.GetComponentsInChildren<UpgradeLevel>();
        // Sorting by name sets the indicator order, so child names must sort in level order.
        System.Array.Sort(_levels, new LevelComparer());
        if (_varName != null)
        {
            _HandleVarChange(null);
        }
    }

    private void OnDestroy()
    {
        if (_varName != null && Singleton<EventManager>.exists)
        {
            if (!string.IsNullOrEmpty(_varName))
            {
                Singleton<EventManager>.Instance.RemoveEventListener(_varName, _HandleVarChange);
            }
        }
    }

    public string varName
    {
        set
        {
            if (_varName != null && Singleton<EventManager>.exists)
            {
                Singleton<EventManager>.Instance.RemoveEventListener(_varName, _HandleVarChange);
            }
            _varName = value;
            // Listening on the variable's name makes the row refresh whenever that event fires.
            Singleton<EventManager>.Instance.AddEventListener(_varName, _HandleVarChange);
            if (_levels != null)
            {
                _HandleVarChange(null);
            }
        }
    }

    public GameObject currentLevelObject
    {
        get
        {
            int currentLevel = Singleton<VarManager>.Instance.GetVar<int>(_varName);
            // Level n, from 1 to the indicator count, maps to index n - 1, so level 2 gives the
            // second indicator. Level 0 or a level above the count gives null.
            if (currentLevel > 0 && currentLevel <= _levels.Length)
            {
                return _levels[currentLevel - 1].gameObject;
            }
            return null;
        }
    }

    private void _HandleVarChange(BaseEvent evt)
    {
        int currentLevel = Singleton<VarManager>.Instance.GetVar<int>(_varName);
        for (int i = 0; i < _levels.Length; i++)
        {
            UpgradeLevel upgradeLevel = _levels[i];
            // Indicators below the level light up; level 2 of 3 turns on the first two.
            upgradeLevel.on = currentLevel > i;
        }
    }
}

/// <summary>
/// Orders level indicators by their GameObject name.
/// </summary>
public class LevelComparer : IComparer
{
    int IComparer.Compare(object x, object y)
    {
        return ((UpgradeLevel) x).gameObject.name.CompareTo(((UpgradeLevel) y).gameObject.name);
    }
}
