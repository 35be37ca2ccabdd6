/*
 * Runs the base enemy setup, then swaps in the ice idle, cast, talking and laughing clips.
 */
using UnityEngine;

public class EnemyIceController : EnemyController
{
    protected override void _Init()
    {
        base._Init();

        _idleAnimationId = "EnemyIceIdle";
        _castAnimationId = "EnemyIceCast";
        _talkingAnimationId = "EnemyIceTalking";
        _laughingAnimationId = "EnemyIceLaughing";
    }
}
