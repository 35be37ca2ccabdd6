/// <summary>
/// Registers the rating prompt's saved vars, so its throttle and opt-out are loaded with the save
/// data.
/// </summary>
public class InitRatingsCommand : AbstractCommand
{
	public InitRatingsCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		Singleton<RatingsManager>.Instance.Init();
		_CommandDone(SUCCESS, null);
	}
}
