/// <summary>
/// Completes its target when a placed roof's collision controller touches any object whose name
/// contains "MiniBase". The listener from Initialize is never removed, so each such placement
/// completes again.
/// </summary>
public class ObjectiveRoofOnMiniBaseTarget : ObjectiveTarget
{
    public ObjectiveRoofOnMiniBaseTarget(string replaceTextIn = null) : base(replaceTextIn) { }

    public override void Initialize(Objective parentObjectiveIn)
    {
        base.Initialize(parentObjectiveIn);

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.ROOF_PLACED, _HandleRoofPlaced);
    }

    private void _HandleRoofPlaced(BaseEvent evt)
    {
        Brick brick = (Brick)evt.data;
        // Several MiniBase contacts still complete only once per placement.
        foreach (BrickCollider brickCollider in brick.collisionController.collidingObjects.Values)
        {
            if (brickCollider.gameObject.name.Contains("MiniBase"))
            {
                _TargetCompleted();
                break;
            }
        }
    }
}
