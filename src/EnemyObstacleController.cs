/*
 * Obstacle enemy controller that sets its own animation ids after the base setup, and places the
 * lightning's start point 20 units above the enemy once the base has created the lightning object.
 */
using UnityEngine;

public class EnemyObstacleController : EnemyController {
    
    static int LIGHTNING_HEIGHT = 20;
    
    protected override void _Init() {
        base._Init();
        
        _idleAnimationId = "EnemyObstacleIdle";
        _castAnimationId = "EnemyObstacleCast";
        _talkingAnimationId = "EnemyObstacleTalking";
        _laughingAnimationId = "EnemyObstacleLaughing";
    }
    
    protected override void _CreateLightning() {
        base._CreateLightning();
        
        // If the base call left _lightningObject null, only a warning is logged and no start point
        // is set.
        if(_lightningObject == null)
        {
            Debug.LogWarning("[EnemyObstacleController _CreateLightning] _lightningObject is null.");
            return;
        }
        
        Lightning lightning = _lightningObject.GetComponent<Lightning>();
        Vector3 enemyPosition = gameObject.transform.position;
        enemyPosition.y += LIGHTNING_HEIGHT;
        lightning.start = enemyPosition;
    }
}
