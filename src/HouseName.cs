/// <summary>
/// House keys as string constants, each value equal to its name, for example CLOUD_CASTLE holds
/// "CLOUD_CASTLE".
/// </summary>
public class HouseName
{
  public const string BUNGALOW = "BUNGALOW";
  public const string CASTLE = "CASTLE";
  public const string MINISTRY = "MINISTRY";
  public const string RUINS = "RUINS";
	public const string CLOUD_CASTLE = "CLOUD_CASTLE";
  public const string POT_OF_GOLD = "POT_OF_GOLD";
	public const string CHRISTMAS = "CHRISTMAS";
}
