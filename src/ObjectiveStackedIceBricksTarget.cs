/*
 * Completes when a placed ICE brick joins a connected group of ICE bricks at least the target
 * size, found by a depth-first walk over colliding bricks. _visitedIceBricks is rebuilt for each
 * ICE placement and shared across the recursion. A smaller group calls _TargetFailed, and success
 * removes the listener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectiveStackedIceBricksTarget : ObjectiveTarget
{
    private int _targetStackSize;
    private ArrayList _visitedIceBricks;

    public ObjectiveStackedIceBricksTarget(int targetStackSizeIn, string replaceTextIn = null) : base(replaceTextIn)
    {
        _targetStackSize = targetStackSizeIn;
    }

    public override void Initialize(Objective parentObjectiveIn)
    {
        base.Initialize(parentObjectiveIn);

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
    }

    private void _FindCollidingIceBricks(Brick brick)
    {
        // Stops going deeper once the target is reached, though the current loop can still add
        // neighbours; e.g. with a target of 3, four bricks may end up visited.
        if (_visitedIceBricks.Count >= _targetStackSize)
            return;

        Dictionary<Collider, Brick> collidingBricks = brick.collisionController.collidingBricks;
        foreach (Brick collidingBrick in collidingBricks.Values)
        {
            if (collidingBrick.stateMachine.state == "ICE" &&
                _visitedIceBricks.Contains(collidingBrick) == false)
            {
                _visitedIceBricks.Add(collidingBrick);
                _FindCollidingIceBricks(collidingBrick);
            }
        }
    }

    private void _HandleBrickPlaced(BaseEvent evt)
    {
        Brick brick = (Brick)evt.data;

        // Placements of non-ICE bricks neither complete nor fail.
        if (brick.state == "ICE")
        {
            _visitedIceBricks = new ArrayList();
            _visitedIceBricks.Add(brick);

            _FindCollidingIceBricks(brick);
            if (_visitedIceBricks.Count >= _targetStackSize)
            {
                _TargetCompleted();
                Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
            }
            else
            {
                _TargetFailed();
            }
        }
    }
}
