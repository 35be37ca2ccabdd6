/*
 * Brick variant with its own no-shrink collision controller, physics that stays live while
 * controlled, and a coin payout doubled by an active ItemDoubleCoin.
 */
using UnityEngine;

public class Roof : Brick
{
    protected override void _CreateCollisionController()
    {
        _collisionController = gameObject.AddComponent<RoofCollisionController>();
        _collisionController.shrink = 0.0f;
    }

    protected override void _UpdateKinematic()
    {
        if (rigidbody == null)
        {
            return;
        }

        if (underControl)
        {
            rigidbody.isKinematic = false;
        }
        else
        {
            // Outside control it becomes kinematic when frozen, stabilized or physics-paused.
            rigidbody.isKinematic = (_frozen || state == "STABILIZE" || _physicsPaused);
        }
    }

    public override void AddCoins(int coinObjectsAmount)
    {
        // Doubling applies only when the variable exists and is positive.
        if (VarManager.Instance.HasVar ("ItemDoubleCoin") && VarManager.Instance.GetVar<int> ("ItemDoubleCoin") > 0) {
            coinObjectsAmount *= 2;
        }
        VarManager.Instance.SetVar<int>("BrickWorth", coinObjectsAmount);
        VarManager.Instance.AddToVar<int>("CoinsEarned", coinObjectsAmount);

        AddCoinsEffect( coinObjectsAmount, transform.position);
    }
}
