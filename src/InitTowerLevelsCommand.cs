/// <summary>
/// Adds seven tower levels to TowerLevelManager in order. In LEVEL_1 to LEVEL_6 the second argument
/// runs 0 to 5, the third rises 15, 30, 47, 66, 87, 110 (gaps of 15, 17, 19, 21, 23), and the
/// fourth goes up by 25 from 50 to 175. LEVEL_LOOP has index 6 and breaks both patterns with 250
/// and 40. The last argument is 0 for every level.
/// </summary>
public class InitTowerLevelsCommand : AbstractCommand
{
    public InitTowerLevelsCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_1", 0, 15, 50, 0));
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_2", 1, 30, 75, 0));
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_3", 2, 47, 100, 0));
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_4", 3, 66, 125, 0));
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_5", 4, 87, 150, 0));
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_6", 5, 110, 175, 0));
        TowerLevelManager.Instance.AddTowerLevel(new TowerLevel("LEVEL_LOOP", 6, 250, 40, 0));
    }
}
