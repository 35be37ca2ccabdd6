/*
 * Runs a height task with a brick budget. It passes once the shared "Height" variable reaches the
 * target from Init, and it fails once more bricks have spawned than the limit allows. Enter resets
 * the count, fills both labels and subscribes; Exit unsubscribes, so Init must come before Enter.
 */
using UnityEngine;

public class ClassicSubject : Subject
{
    const SubjectType _type = SubjectType.TASK_CLASSIC;
    
    private float   _sucHeight;
    
    private int     _brickLimit;
    private int     _brickCount;
    
    public          override void Init(SubjectData subData)
    {
        base.Init(subData);
        this._brickLimit     = subData.brickLimit;
        this._sucHeight      = subData.sucHeight;
    }
    
    public override void Enter()
    {
        this._brickCount     = 0;
        
        _SetPassText("0");
        _SetPassOrnament(CondOrnamentType.HEIGHT);
        
        _SetLimitText(_brickLimit.ToString());
        _SetLimitOrnament(CondOrnamentType.BRICK);
        
        EventManager.Instance.AddEventListener(GameEvent.BRICK_SPAWNED,   _HandleBrickSpawned);
        EventManager.Instance.AddEventListener("Height",                  _HandleHeightChanged);
    }
    
    public override bool Successful()
    {
        return (VarManager.Instance.GetVar<float>("Height") >= _sucHeight);
    }
    
    public override bool Failed()
    {
        // The comparison is strict: with a limit of 3, the fourth spawn makes the count 4 and
        // fails the task.
        return (this._brickCount > this._brickLimit);
    }
    
    public override void Exit()
    {
        if(EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener("Height",                _HandleHeightChanged);
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
        }   
    }
    
    private void _HandleBrickSpawned(BaseEvent evt)
    {
        // The label is written before the increment, so it counts this brick as still left: with a
        // limit of 3, spawns show 3, 2, 1, 0.
        _SetLimitText((_brickLimit - _brickCount).ToString());
        ++_brickCount;
    }
    
    private void _HandleHeightChanged(BaseEvent evt)
    {
        // Both sides are scaled by ten: Height 2.34 with a target of 5 shows "23/50m".
        _SetPassText(Mathf.Round(VarManager.Instance.GetVar<float>("Height") * 10).ToString()  + "/" + (_sucHeight * 10).ToString() + 'm');
    }
}
