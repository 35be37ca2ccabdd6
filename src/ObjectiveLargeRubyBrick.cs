/// <summary>
/// Completes its target the first time a large brick in the GOLDEN state is placed while the
/// UpgradableGoldenBricks var equals GoldenBrickStateController.LEVEL_RUBY. Initialize must run to
/// subscribe to BRICK_PLACED, and the handler unsubscribes itself on success, so completion fires
/// once.
/// </summary>
public class ObjectiveLargeRubyBrick : ObjectiveTarget
{
    public ObjectiveLargeRubyBrick(string replaceTextIn = null) : base(replaceTextIn) { }

    public override void Initialize(Objective parentObjectiveIn)
    {
        base.Initialize(parentObjectiveIn);

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
    }

    private void _HandleBrickPlaced(BaseEvent evt)
    {
        Brick brick = (Brick)evt.data;
        int curLevel = Singleton<VarManager>.Instance.GetVar<int>("UpgradableGoldenBricks");
        if (curLevel == GoldenBrickStateController.LEVEL_RUBY && brick.large && brick.state == "GOLDEN")
        {
            _TargetCompleted();
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
        }
    }
}
