/*
 * Runs the base enemy setup, then swaps in the invisible idle, cast, talking and laughing clips.
 */
using UnityEngine;

public class EnemyInvisibleController : EnemyController
{
    protected override void _Init()
    {
        base._Init();

        _idleAnimationId = "EnemyInvisibleIdle";
        _castAnimationId = "EnemyInvisibleCast";
        _talkingAnimationId = "EnemyInvisibleTalking";
        _laughingAnimationId = "EnemyInvisibleLaughing";
    }
}
