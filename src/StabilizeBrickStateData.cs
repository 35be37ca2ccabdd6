/// <summary>
/// Level of the stabilize magic and the seconds before the brick turns to stone.
/// </summary>
public class StabilizeBrickStateData : BrickStateData
{
	public int level;
	public float delay;

	public StabilizeBrickStateData(int levelIn, float delayIn = 0)
	{
		level = levelIn;
		delay = delayIn;
	}
}
