/*
 * Pairs a level variable with a table of prices per level.
 */
using UnityEngine;

[System.Serializable]
public class ShopItemUpgrade
{
    public string upgradeVarName;
    public int[] costsPerLevel;

    public ShopItemUpgrade(string upgradeVarNameIn, int[] costsPerLevelIn)
    {
        upgradeVarName = upgradeVarNameIn;
        costsPerLevel = costsPerLevelIn;
    }

    public int costs
    {
        get
        {
            int level = Singleton<VarManager>.Instance.GetVar<int>(upgradeVarName);
            // The price is indexed by the current level. With costs {100, 200, 300}, level 1 gives
            // 200, and from level 3 on the result is -1.
            if (level < costsPerLevel.Length)
            {
                return costsPerLevel[level];
            }
            return -1;
        }
    }
}
