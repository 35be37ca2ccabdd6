/*
 * Countdown stage: it passes when placed bricks reach the target and fails when the per-second
 * countdown reaches zero. Enter resets the counts, fills the condition widgets, subscribes to
 * placement and drop/undo events, and starts the timer. Successful or Failed stops the timer when
 * it returns true, and so does Exit. TaskController's factory returns null for TIME, so it does
 * not create this class.
 */
using UnityEngine;

public class TimeSubject : Subject
{
    const SubjectType _type = SubjectType.TIME;

    int _sucBrick = 0;
    int _brickCount = 0;//当前砖块堆堆叠的个数
    int _timeCount = 0;//倒计时
    int _timeLimit = 0;//时间倒计时上限
    public TimeSubject() : base()
    {
    }

    public override void Init(SubjectData subData)
    {
        base.Init(subData);
        _sucBrick = subData.sucBrick;
        _timeLimit = subData.timeLimit;
    }

    public override void Enter()
    {
        _brickCount = 0;
        _timeCount = _timeLimit;

        _SetPassText("0/" + _sucBrick);
        _SetPassOrnament(CondOrnamentType.BRICK);

        // The first tick fires at 0 s and immediately overwrites this with the time; with a 60 s
        // limit the label shows "59s" right away.
        _SetLimitText(_sucBrick.ToString());
        _SetLimitOrnament(CondOrnamentType.TIME);

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DROPPED, _HandleBrickDropped);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.UNDO_USED, _HandleBrickDropped);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        InvokeRepeating("_DecreaseTime", 0f, 1f);
    }

    private void _DecreaseTime()
    {
        _timeCount--;
        _SetLimitText(_timeCount + "s");
    }

    private void _CancelDecrease()
    {
        CancelInvoke("_DecreaseTime");
    }

    public override void Exit()
    {
        _CancelDecrease();
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, _HandleBrickDropped);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.UNDO_USED, _HandleBrickDropped);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        }
    }

    public override bool Successful()
    {
        // With a target of 10, the tenth placement passes.
        bool result = (_sucBrick <= _brickCount);
        if (result)
        {
            _CancelDecrease();
            return true;
        }
        else
        {
            return false;
        }
    }

    public override bool Failed()
    {
        // With a limit of 60, the count reaches 0 on the 60th tick, 59 s after Enter.
        bool result = (_timeCount <= 0);
        if (result)
        {
            _CancelDecrease();
            return true;
        }
        else
        {
            return false;
        }
    }

    private void _HandleBrickPlaced(BaseEvent evt)
    {
        _brickCount++;
        _SetPassText(_brickCount.ToString() + "/" + _sucBrick);
    }

    private void _HandleBrickDropped(BaseEvent evt)
    {
        // Drops and undos both take one brick off, and the count is floored at 0.
        _brickCount--;
        if (_brickCount < 0)
        {
            _brickCount = 0;
        }
        _SetPassText(_brickCount.ToString() + "/" + _sucBrick);
    }

}
