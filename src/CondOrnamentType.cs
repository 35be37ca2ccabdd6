/// <summary>
/// Condition kinds, with NONE at 0 as the default, then BRICK, TIME, LIFE and HEIGHT.
/// </summary>
public enum CondOrnamentType {
    NONE,
    BRICK,
    TIME,
    LIFE,
    HEIGHT,
}
