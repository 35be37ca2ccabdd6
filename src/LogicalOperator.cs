/// <summary>
/// Logical operator.
/// </summary>
public enum LogicalOperator {
    /// <summary>
    /// OR is 5, so casting 1 gives no named member.
    /// </summary>
    AND = 0,
    OR = 5
}
