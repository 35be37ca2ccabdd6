/// <summary>
/// Holds string constants for eleven world levels, each named WORLD_ followed by world and level:
/// worlds 1 to 5 have levels 1 and 2, and world 6 has only level 1; each value equals its
/// identifier.
/// </summary>
public class WorldLevelName
{
    public const string WORLD_1_1 = "WORLD_1_1";
    public const string WORLD_1_2 = "WORLD_1_2";

    public const string WORLD_2_1 = "WORLD_2_1";
    public const string WORLD_2_2 = "WORLD_2_2";

    public const string WORLD_3_1 = "WORLD_3_1";
    public const string WORLD_3_2 = "WORLD_3_2";

    public const string WORLD_4_1 = "WORLD_4_1";
    public const string WORLD_4_2 = "WORLD_4_2";

    public const string WORLD_5_1 = "WORLD_5_1";
    public const string WORLD_5_2 = "WORLD_5_2";

    public const string WORLD_6_1 = "WORLD_6_1";
};
