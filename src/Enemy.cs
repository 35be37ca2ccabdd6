/// <summary>
/// Describes one enemy and whether it is unlocked. The constructor registers a bool variable named
/// by the enemy id plus INTRODUCTION_SHOWN, defaulting to false, and has SaveDataManager store it
/// and register a save event for it. With no unlock variable the enemy is always unlocked.
/// Otherwise that variable's float value must reach unlockVarValue, so a value of 2.5 against 3
/// stays locked.
/// </summary>
public class Enemy : DataItem
{
    public const string EVENT_NAME = "EVENT_NAME";
    public const string INTRODUCTION_SHOWN = "INTRODUCTION_SHOWN";
    //-------
    public Enemy(string enemyIdIn, string unlockVarNameIn = null, int unlockVarValueIn = 0) : base(enemyIdIn)
    {
        this.unlockVarName = unlockVarNameIn;
        this.unlockVarValue = unlockVarValueIn;

        Singleton<VarManager>.Instance.RegisterVar<bool>(new VarData<bool>(enemyIdIn + INTRODUCTION_SHOWN, false));
        Singleton<SaveDataManager>.Instance.RegisterVar(enemyIdIn + INTRODUCTION_SHOWN);
        Singleton<SaveDataManager>.Instance.RegisterSaveEvent(enemyIdIn + INTRODUCTION_SHOWN);
    }

    public string unlockVarName { get; private set; }

    public int unlockVarValue { get; private set; }

    public bool unlocked
    {
        get
        {
            // does not require unlocking
            if (this.unlockVarName == null)
            {
                return true;
            }
            return Singleton<VarManager>.Instance.GetVarFloat(this.unlockVarName) >= this.unlockVarValue;
        }
    }
}
