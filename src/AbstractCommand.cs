/// <summary>
/// Base of the game's commands: the callbacks given to the constructor hear the outcome that
/// _CommandDone reports.
/// </summary>
public abstract class AbstractCommand : ICommand {

	public const string SUCCESS = "SUCCESS";
	public const string FAILED = "FAILED";

	public event CommandCallback resultCallback;
	public event CommandCallback errorCallback;

	public AbstractCommand(CommandCallback resultCallbackIn, CommandCallback errorCallbackIn) {
		resultCallback += resultCallbackIn;
		errorCallback += errorCallbackIn;
	}

	public abstract void Execute();

	/// <summary>
	/// SUCCESS hands the result to resultCallback, FAILED to errorCallback.
	/// </summary>
	protected void _CommandDone(string status, object result) {
		CommandCallback callback = status == SUCCESS ? resultCallback : errorCallback;
		if (callback != null) {
			callback(result);
		}
	}
}
