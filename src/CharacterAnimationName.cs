/// <summary>
/// Animation names as string constants; all values are lowercase except HELLO, which holds "HELLO".
/// </summary>
public class CharacterAnimationName
{
  public const string IDLE = "idle";
  public const string WAVING = "waving";
  public const string ACTION = "action";
  public const string CAST_SPELL = "cast";
  public const string TALKING = "talking";
  public const string POSE = "pose";
  public const string HELLO = "HELLO";
}
