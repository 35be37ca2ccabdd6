/*
 * Turns each spawned brick into a column of extra bricks stacked above it. It moves those extras
 * down every frame and hands them out, one per placement, as the current brick. Enter subscribes
 * and empties the queue, and Exit unsubscribes. When the base success or failure check returns
 * true, every brick still queued is removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiBrickSubject: ClassicSubject 
{
    /// <summary>
    /// This count includes the spawned brick itself, so each spawn adds 4 extra bricks.
    /// </summary>
    const int _spawnBrickCount = 5;
    const float _spaceBrick = 8.0f;
    const float _outsideSceenX = 100.0f;

    List<Brick> _brickList = new List<Brick>();

    public MultiBrickSubject() : base()
    {
    }

    public override void Enter()
    {
        base.Enter();
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        _brickList.Clear();
    }

    public override void Exit()
    {
        base.Exit();
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        }
    }

    void Update()
    {
        if (_brickList != null)
        {
            float dt = Time.deltaTime;
            // The same variable that TaskEnvironment sets from the brick speed config.
            float brickSpeed = Singleton<VarManager>.Instance.GetVar<float>("BrickDropSpeed");
            Vector3 pos = Vector3.zero;
            for (int i = 0; i < _brickList.Count; ++i)
            {
                // A null entry ends the whole frame's loop, so the bricks after it do not move
                // that frame.
                if (_brickList[i] == null)
                {
                    return;
                }
                pos = _brickList[i].transform.position;
                pos.y -= brickSpeed * dt;
                _brickList[i].transform.position = pos;
            }
        }
    }

    void DestroyBricks()
    {
        if (_brickList != null)
        {
            // The count is captured first and index 0 is always taken, so the list is empty
            // afterwards and each brick goes through BrickManager.RemoveBrick.
            int count = _brickList.Count;
            for (int i = 0; i < count; ++i)
            {
                Brick brick = _brickList[0];
                _brickList.RemoveAt(0);
                Singleton<BrickManager>.Instance.RemoveBrick(brick);
            }
        }
    }

    public override bool Successful()
    {
        if (base.Successful())
        {
            DestroyBricks();
            return true;
        }
        else
        {
            return false;
        }
    }

    public override bool Failed()
    {
        if (base.Failed())
        {
            DestroyBricks();
            return true;
        }
        else
        {
            return false;
        }
    }

    private void _HandleBrickSpawned(BaseEvent evt)
    {
        Brick brick = evt.data as Brick;
        Vector3 pos = brick.transform.position;
        // With j running from 1 to 4 and a spacing of 8, the extras sit 8, 16, 24 and 32 units
        // above the spawned brick.
        for (int j = 1; j < _spawnBrickCount; ++j)
        {
            pos.y += _spaceBrick;
            _brickList.Add(Singleton<BrickManager>.Instance.CreateBrick(3, pos, false));
        }
    }

    private void _HandleBrickPlaced(BaseEvent evt)
    {
        if (_brickList.Count > 0)
        {
            // First in, first out: the lowest queued brick becomes current and is given control.
            // It is then removed from the queue so Update stops moving it.
            Singleton<BrickManager>.Instance.currentBrick = _brickList[0];
            Singleton<BrickManager>.Instance.currentBrick.SetUnderControl();
            _brickList.RemoveAt(0);
        }
    }
}
