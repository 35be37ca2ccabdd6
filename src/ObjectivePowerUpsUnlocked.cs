/*
 * Reports completion when enough of four upgrade vars count as unlocked. The vars are read from
 * VarManager each time _GetIsCompleted is asked, with no event listening.
 */
using System.Collections.Generic;

public class ObjectivePowerUpsUnlocked : ObjectiveTarget
{
    private int _targetNrOfPowerUpsUnlocked;

    public ObjectivePowerUpsUnlocked(int targetNrOfPowerUpsUnlockedIn, string replaceTextIn = null) : base(replaceTextIn)
    {
        _targetNrOfPowerUpsUnlocked = targetNrOfPowerUpsUnlockedIn;
    }

    override protected bool _GetIsCompleted()
    {
        int unlockedCount = 0;
        List<string> powerUpNames = new List<string>
        {
            "UpgradableGoldenBricks",
            "UpgradableMiniBase",
            "UpgradableStabilize",
            "UpgradableLongBricks"
        };
        foreach (string powerUpName in powerUpNames)
        {
            // Values of 0 and up count; e.g. 2, -1, 0, -1 give 2, which meets a target of 2.
            if (Singleton<VarManager>.Instance.GetVar<int>(powerUpName) >= 0)
                unlockedCount++;
        }
        return _targetNrOfPowerUpsUnlocked <= unlockedCount == true;
    }
}
