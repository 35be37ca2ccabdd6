/// <summary>
/// Adds one colour level per tower level, in the order of InitTowerLevelsCommand: the sky darkens
/// from day to night as the tower rises.
/// </summary>
public class InitColorsCommand : AbstractCommand
{
	public InitColorsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		// Sky bottom, sky top, brick beam, checkpoint, sun rays.
		_AddColorLevel("LEVEL_1", 0xBDE6F5, 0x5AAEE0, 0xFFFFFF, 0xFFE27A, 0xFFF4C2);
		_AddColorLevel("LEVEL_2", 0xF5D9A8, 0x6E9FD6, 0xFFFFFF, 0xFFC85A, 0xFFE0A0);
		_AddColorLevel("LEVEL_3", 0xF2B48C, 0x5A78C0, 0xFFF2D6, 0xFFA64D, 0xFFC890);
		_AddColorLevel("LEVEL_4", 0xD98C8C, 0x3F4F9E, 0xFFE6E6, 0xFF8066, 0xFFB0A0);
		_AddColorLevel("LEVEL_5", 0x8C6FA6, 0x25306E, 0xE6E0FF, 0xC88CFF, 0xD8C0FF);
		_AddColorLevel("LEVEL_6", 0x4A4A80, 0x141A45, 0xD6E0FF, 0x8CB4FF, 0xB0C8FF);
		_AddColorLevel("LEVEL_LOOP", 0x262B55, 0x0B1125, 0xC8F0FF, 0x7FECEB, 0xA0F0F0);
	}

	private void _AddColorLevel(string towerLevel, uint backgroundBottom, uint backgroundTop, uint brickBeam, uint checkpoint, uint sunRays)
	{
		ColorLevel colorLevel = new ColorLevel(towerLevel);
		colorLevel.AddColor(ColorName.BACKGROUND_BOTTOM, ColorUtil.fromHex(backgroundBottom));
		colorLevel.AddColor(ColorName.BACKGROUND_TOP, ColorUtil.fromHex(backgroundTop));
		colorLevel.AddColor(ColorName.BRICK_BEAM, ColorUtil.fromHex(brickBeam));
		colorLevel.AddColor(ColorName.CHECKPOINT, ColorUtil.fromHex(checkpoint));
		colorLevel.AddColor(ColorName.SUNRAYS, ColorUtil.fromHex(sunRays));
		Singleton<ColorManager>.Instance.AddColorLevel(colorLevel);
	}
}
