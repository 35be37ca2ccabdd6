/*
 * Raises the parent transform of a castle by a fixed step every physics tick once the game has
 * started. The climb pauses from the moment a checkpoint is reached until that checkpoint
 * solidifies, and Reset undoes it. The position is tracked in _myPos rather than read back from
 * the parent, so Reset has to restore both.
 */
using UnityEngine;

public class CloudCastle : HouseController {
    Vector3 _myPos;
    /// <summary>
    /// World units added to y on each FixedUpdate; with a 0.02 s fixed step, 0.002 gives 0.1 units
    /// per second.
    /// </summary>
    float _moveSpeed = 0.002f;
    Vector3 _startPos;

    public override void Init()
    {
        _startPos = this.transform.parent.position;
        _myPos = _startPos;
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, this._HandleCheckpointReached);
    }

    protected override void _Cleanup()
    {
        // The solidified listener is added only once a checkpoint is reached, so cleanup removes
        // it along with the reached listener.
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, this._HandleCheckpointReached);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, this._HandleCheckpointSolidified);
        }
    }

    public override void Reset()
    {
        // Resets the parent's position and the position FixedUpdate moves it from.
        this._myPos = this._startPos;
        this.transform.parent.position = this._startPos;
    }
    
    void FixedUpdate()
    {
        if ((this._started == true) && (this._moveSpeed != 0))
        {
            this._myPos.y += this._moveSpeed;
            this.transform.parent.position = this._myPos;
        }
    }

    void _HandleCheckpointReached(BaseEvent evt)
    {
        // Stopping the climb here and restoring it on solidify keeps the castle still through the
        // checkpoint.
        this._moveSpeed = 0;
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, this._HandleCheckpointSolidified);
    }

    void _HandleCheckpointSolidified(BaseEvent evt)
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, this._HandleCheckpointSolidified);
        this._moveSpeed = 0.002f;
    }
}
