/// <summary>
/// SubjectType
/// </summary>
public enum SubjectType
{
    /// <summary>
    /// NONE is 0, the default for an unset field; the others follow in order.
    /// </summary>
    NONE,
    LIFE,
    BRICK,
    TIME,
    MEDUSA,
    SPEED,
    MULTI_BRICK,
    TASK_CLASSIC,
    TASK_LIFE,
}
