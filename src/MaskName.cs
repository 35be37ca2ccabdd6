/// <summary>
/// Mask keys as string constants; each value is the name with a MASK_ prefix, e.g. DUTCH holds
/// "MASK_DUTCH".
/// </summary>
public class MaskName
{
  public const string DEFAULT = "MASK_DEFAULT";
  public const string FEMALE = "MASK_FEMALE";
  public const string DUTCH = "MASK_DUTCH";
  public const string PRO = "MASK_PRO";
  public const string LEPRECHAUN = "MASK_LEPRECHAUN";
  public const string LEGENDARY = "MASK_LEGENDARY";
  public const string SMOKING = "MASK_SMOKING";
}
