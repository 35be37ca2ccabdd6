/// <summary>
/// Three event styles, SINGLE, CHAIN and FORK, numbered 0 to 2.
/// </summary>
public enum EventStyle
{
	SINGLE,
	CHAIN,
	FORK
}
