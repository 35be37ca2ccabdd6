/// <summary>
/// Seven brick shapes, numbered 0 to 6 in declaration order.
/// </summary>
public enum BrickType {
	I,
	L1,
	L2,
	Z1,
	Z2,
	T,
	S
}
