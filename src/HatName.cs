/// <summary>
/// Hat keys as string constants; most values add a HAT_ prefix to the name, but NONE and GRADUATION
/// hold their bare names.
/// </summary>
public class HatName
{
  public const string DEFAULT = "HAT_DEFAULT";
  public const string NONE = "NONE";
  public const string DUTCH = "HAT_DUTCH";
  public const string FEMALE = "HAT_FEMALE";
  public const string POINTY_ORANGE = "HAT_POINTY_ORANGE";
  public const string PRO = "HAT_PRO";
  public const string LEPRECHAUN = "HAT_LEPRECHAUN";
  public const string LEGENDARY = "HAT_LEGENDARY";
  public const string SMOKING = "HAT_SMOKING";
  public const string GRADUATION = "GRADUATION";
  public const string CHRISTMAS = "HAT_CHRISTMAS";
}
