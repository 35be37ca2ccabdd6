/*
 * provides name for worlds that are sold in the world store (only for levels that can be unlocked)
 */
public class WorldName {
	/// <summary>
	/// Every world name below equals this prefix followed by the world number, so a name can be
	/// built or taken apart with it. For example, WORLD_PREFIX + 4 gives "WORLD_4".
	/// </summary>
	public const string WORLD_PREFIX = "WORLD_";
	public const string WORLD_1 = "WORLD_1";
	public const string WORLD_2 = "WORLD_2";
	public const string WORLD_3 = "WORLD_3";
    public const string WORLD_4 = "WORLD_4";
    public const string WORLD_5 = "WORLD_5";
    public const string WORLD_6 = "WORLD_6";
}
