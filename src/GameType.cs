/// <summary>
/// Game modes; NONE is 0, so an unset field reads as NONE.
/// </summary>
public enum GameType {
    NONE = 0,
    MAIN,
    INFINITE,
    TASK
}
