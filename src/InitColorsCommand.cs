/// <summary>
/// Adds one colour level per tower level, in the order of InitTowerLevelsCommand. The colours are
/// art, which is not here, so every level gets a blank (white) placeholder.
/// </summary>
public class InitColorsCommand : AbstractCommand
{
	public InitColorsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		foreach (string towerLevel in new string[] {"LEVEL_1", "LEVEL_2", "LEVEL_3", "LEVEL_4", "LEVEL_5", "LEVEL_6", "LEVEL_LOOP"}) {
			ColorLevel colorLevel = new ColorLevel(towerLevel);
			foreach (string colorName in new string[] {ColorName.BACKGROUND_BOTTOM, ColorName.BACKGROUND_TOP, ColorName.BRICK_BEAM, ColorName.CHECKPOINT, ColorName.SUNRAYS}) {
				colorLevel.AddColor(colorName, UnityEngine.Color.white);
			}
			Singleton<ColorManager>.Instance.AddColorLevel(colorLevel);
		}
	}
}
