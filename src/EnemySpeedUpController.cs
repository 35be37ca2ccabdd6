/*
 * Speed-up enemy controller that only swaps in its own four animation ids after the base
 * initialization.
 */
using UnityEngine;

public class EnemySpeedUpController : EnemyController {
    
    protected override void _Init() {
        base._Init();
        
        _idleAnimationId = "EnemySpeedUpIdle";
        _castAnimationId = "EnemySpeedUpCast";
        _talkingAnimationId = "EnemySpeedUpTalking";
        _laughingAnimationId = "EnemySpeedUpLaughing";
    }
}
