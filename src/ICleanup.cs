/// <summary>
/// Cleanup interface.
/// </summary>
public interface ICleanup {
    /// <summary>
    /// Releases what the implementer holds; nothing here defines repeat calls.
    /// </summary>
    void Cleanup();
}
