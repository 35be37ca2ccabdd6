/// <summary>
/// Level keys as string constants: LEVEL_1 to LEVEL_8 are numbered, while LEVEL_LOOP and LEGENDARY
/// are named; each value equals its name.
/// </summary>
public class LevelName
{
  public const string LEVEL_1 = "LEVEL_1";
  public const string LEVEL_2 = "LEVEL_2";
  public const string LEVEL_3 = "LEVEL_3";
  public const string LEVEL_4 = "LEVEL_4";
  public const string LEVEL_5 = "LEVEL_5";
  public const string LEVEL_6 = "LEVEL_6";
  public const string LEVEL_7 = "LEVEL_7";
  public const string LEVEL_8 = "LEVEL_8";
  public const string LEVEL_LOOP = "LEVEL_LOOP";
  public const string LEGENDARY = "LEGENDARY";
}
