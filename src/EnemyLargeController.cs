/*
 * Runs the base enemy setup, then swaps in the large idle, cast, talking and laughing clips.
 */
using UnityEngine;

public class EnemyLargeController : EnemyController
{
    protected override void _Init()
    {
        base._Init();

        _idleAnimationId = "EnemyLargeIdle";
        _castAnimationId = "EnemyLargeCast";
        _talkingAnimationId = "EnemyLargeTalking";
        _laughingAnimationId = "EnemyLargeLaughing";
    }
}
