/// <summary>
/// Return value of command execution.
/// </summary>
public delegate void CommandCallback( object result );

/// <summary>
/// Command interface.
/// </summary>
public interface ICommand {
    /// <summary>
    /// Subscribe before Execute, or a result raised synchronously is missed.
    /// </summary>
    event CommandCallback resultCallback;
    event CommandCallback errorCallback;
    void Execute();
}
