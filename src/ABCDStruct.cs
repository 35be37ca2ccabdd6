using System;

/// <summary>
/// Random result struct 
/// </summary>
struct ABCDStruct
{
    /// <summary>
    /// Unsigned fields wrap on overflow in unchecked code rather than going negative.
    /// </summary>
    public uint A;
    public uint B;
    public uint C;
    public uint D;
}
