/*
 * Small enemy controller that only swaps in its own idle, cast, talking and laughing animation ids
 * after the base setup.
 */
using UnityEngine;

public class EnemySmallController : EnemyController {
    
    protected override void _Init() {
        base._Init();
        
        _idleAnimationId = "EnemySmallIdle";
        _castAnimationId = "EnemySmallCast";
        _talkingAnimationId = "EnemySmallTalking";
        _laughingAnimationId = "EnemySmallLaughing";
    }
}
