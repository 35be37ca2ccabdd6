/// <summary>
/// A plain brick: it lands with the normal clip and pays no coins.
/// </summary>
public class NormalBrickStateController : BrickStateController
{
}
