/// <summary>
/// Enemy Level
/// </summary>
public enum ENEMY_LEVEL
{
    /// <summary>
    /// Level numbers match values: ENEMY_LEVEL_1 is 1, ENEMY_LEVEL_2 is 2.
    /// </summary>
    ENEMY_LEVEL_NONE = 0,
    ENEMY_LEVEL_1,
    ENEMY_LEVEL_2,
}
