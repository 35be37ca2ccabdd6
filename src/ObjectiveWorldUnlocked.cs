/// <summary>
/// Counts as complete once WorldManager reports the named world unlocked, checked each time
/// completion is asked.
/// </summary>
public class ObjectiveWorldUnlocked : ObjectiveTarget
{
    private string _worldName;

    public ObjectiveWorldUnlocked(string worldNameIn, string replaceTextIn = null) : base(replaceTextIn)
    {
        _worldName = worldNameIn;
    }

    override protected bool _GetIsCompleted()
    {
        return Singleton<WorldManager>.Instance.GetWorldByName(_worldName).unlocked;
    }

}
