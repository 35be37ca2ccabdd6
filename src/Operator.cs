/// <summary>
/// Operators.
/// </summary>
public enum Operator {
    /// <summary>
    /// Values step by five: DIVIDE is 15, so (Operator)3 is unnamed.
    /// </summary>
    ADD = 0,
    SUBTRACT = 5,
    MULTIPLY = 10,
    DIVIDE = 15
}
