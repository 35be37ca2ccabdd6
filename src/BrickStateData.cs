/// <summary>
/// What a brick state is entered with; the plain states need nothing.
/// </summary>
public class BrickStateData
{
}
