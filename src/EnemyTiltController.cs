/*
 * Tilt enemy controller using the quake animations, with the idle animation reused for talking and
 * laughing.
 */
using UnityEngine;

public class EnemyTiltController : EnemyController {
    
    protected override void _Init() {
        base._Init();
        
        _idleAnimationId = "EnemyQuakeIdle";
        _castAnimationId = "EnemyQuakeCast";
        _talkingAnimationId = "EnemyQuakeIdle";
        _laughingAnimationId = "EnemyQuakeIdle";
    }
}
