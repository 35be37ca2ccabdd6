/*
 * Item that buys the completion of a mission. The price scales with the mission's value, and after
 * payment the mission is force-finished.
 */
using UnityEngine;

[System.Serializable]
public class MissionUnlockShopItem : BuyableShopItem
{
    public MissionUnlockShopItem(string varNameIn, string idIn = "MissionUnlockShopItem") : base(varNameIn, idIn)
    {
    }

    public override int GetPrice()
    {
        // The price is the mission value times 5000, so a value of 3 costs 15000. An unknown
        // mission costs 0, which makes it unavailable to buy.
        Mission mission = Singleton<MissionManager>.Instance.GetMissionByVarName(varName);
        if (mission == null)
        {
            return 0;
        }
        return mission.missionValue * 5000;
    }

    protected override void _PostBuy()
    {
        base._PostBuy();
        // Looked up again after payment, and the mission is finished only if it is found.
        Mission mission = Singleton<MissionManager>.Instance.GetMissionByVarName(varName);
        if (mission != null)
        {
            Singleton<MissionManager>.Instance.ForceFinishMission(mission);
        }
    }
}
