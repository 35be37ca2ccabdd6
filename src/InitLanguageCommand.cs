/// <summary>
/// Loads the texts of the selected language; runs after the save data, which holds the choice.
/// </summary>
public class InitLanguageCommand : AbstractCommand
{
	public InitLanguageCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		Singleton<LanguageManager>.Instance.Init();
	}
}
