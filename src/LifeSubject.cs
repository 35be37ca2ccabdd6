/*
 * Runs a height task with a life budget. It passes once the shared "Height" variable reaches the
 * target from Init, and it fails when dropped or discarded bricks use up the lives. Enter resets
 * the counter, sets both labels and subscribes; Exit removes the same three listeners if
 * EventManager still exists.
 */
using UnityEngine;

public class LifeSubject : Subject
{
    const SubjectType _type = SubjectType.TASK_LIFE;
    
    private float   _sucHeight;
    
    private int     _lifeLimit;
    private int     _lifeCount;
    

    public override void Init(SubjectData subData)
    {
        base.Init(subData);
        this._lifeLimit     = subData.lifeLimit;
        this._sucHeight     = subData.sucHeight;
    }
    
    public override void Enter()
    {
        this._lifeCount     = 0;
        
        _SetPassText("0");
        _SetPassOrnament(CondOrnamentType.HEIGHT);
        
        _SetLimitText(_lifeLimit.ToString());
        _SetLimitOrnament(CondOrnamentType.LIFE);
        
        EventManager.Instance.AddEventListener("Height", _HandleHeightChanged);
        EventManager.Instance.AddEventListener(GameEvent.BRICK_DISCARDED,   _HandleBrickDropped);
        // Discarded and dropped bricks share one handler, so each costs one life.
        EventManager.Instance.AddEventListener(GameEvent.BRICK_DROPPED,     _HandleBrickDropped);
    }
    
    public override void Exit()
    {
        if(EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener("Height", _HandleHeightChanged);
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED,   _HandleBrickDropped);
            EventManager.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED,     _HandleBrickDropped);
        }   
    }
    
    public override bool Successful()
    {
        return (VarManager.Instance.GetVar<float>("Height") >= _sucHeight);
    }
    
    public override bool Failed()
    {
        // The task fails when the count reaches the limit: with 3 lives the third lost brick fails
        // it, and a limit of 0 fails it at once.
        return (_lifeLimit <= _lifeCount);
    }
    
    private void _HandleBrickDropped(BaseEvent evt)
    {
        // Counting first makes the label show the lives left: with 3 lives, the first loss shows
        // 2.
        ++_lifeCount;
        
        _SetLimitText((_lifeLimit - _lifeCount).ToString());
        
    }
    
    private void _HandleHeightChanged(BaseEvent evt)
    {
        _SetPassText(Mathf.Round(VarManager.Instance.GetVar<float>("Height") * 10).ToString()  + "/" + (_sucHeight * 10).ToString() + 'm');
    }
}
