/// <summary>
/// Save, Load and Clear report success as bool; only Save takes a type.
/// </summary>
public interface ISaveData {
    /// <summary>
    /// Inits this instance.
    /// </summary>
    void Init();

    /// <summary>
    /// Registers the variable.
    /// </summary>
    void RegisterVar();

    /// <summary>
    /// Save data
    /// </summary>
    bool Save(string type);

    /// <summary>
    /// Load data
    /// </summary>
    bool Load();

    /// <summary>
    /// Clear data
    /// </summary>
    bool Clear();
}
