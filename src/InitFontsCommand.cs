/// <summary>
/// Registers the font prefabs that UIFontChanger swaps in for languages the labels' own fonts lack.
/// </summary>
public class InitFontsCommand : AbstractCommand
{
	public InitFontsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		Singleton<ResourceManager>.Instance.RegisterResource(FontNames.HeitiTC_30_O_CH, "Fonts/" + FontNames.HeitiTC_30_O_CH);
		Singleton<ResourceManager>.Instance.RegisterResource(FontNames.Meiryo_30_O_JP_RU, "Fonts/" + FontNames.Meiryo_30_O_JP_RU);
	}
}
