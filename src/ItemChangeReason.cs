/// <summary>
/// Three string constants for item change reasons, each equal to its name.
/// </summary>
public class ItemChangeReason {
    public const string BuyItem = "BuyItem";
	public const string TaskReward = "TaskReward";
	public const string UseItem="UseItem";
}
