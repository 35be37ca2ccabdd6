/*
 * Comparison kinds coded in steps of five, from EQUAL at 0 to GREATER_THAN_OR_EQUAL at 25.
 */
using System;

/// <summary>
/// Comparison type.
/// </summary>
public enum ComparisonType {
    EQUAL = 0,
    NOT_EQUAL = 5,
    LESS_THAN = 10,
    LESS_THAN_OR_EQUAL = 15,
    GREATER_THAN = 20,
    GREATER_THAN_OR_EQUAL = 25
}
