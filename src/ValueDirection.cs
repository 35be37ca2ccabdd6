/// <summary>
/// Value running direction.
/// </summary>
public enum ValueDirection{
    /// <summary>
    /// -1, 0 and 1 read as signs; FREE, at 2, does not.
    /// </summary>
    DESCENDING = -1,
    NONE = 0,
    ASCENDING = 1,
    FREE = 2
}
