/*
 * Wind enemy controller that only swaps in its own four animation ids after the base
 * initialization.
 */
using UnityEngine;

public class EnemyWindController : EnemyController {
    
    protected override void _Init() {
        base._Init();
        
        _idleAnimationId = "EnemyWindIdle";
        _castAnimationId = "EnemyWindCast";
        _talkingAnimationId = "EnemyWindTalking";
        _laughingAnimationId = "EnemyWindLaughing";
    }
}
