/// <summary>
/// Gem level of a golden brick: 0 gold, 1 emerald, 2 saphire, 3 ruby.
/// </summary>
public class GoldenBrickStateData : BrickStateData
{
	public int level;

	public GoldenBrickStateData(int levelIn)
	{
		level = levelIn;
	}
}
