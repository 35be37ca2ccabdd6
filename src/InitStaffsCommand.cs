/*
 * Registers the nine staffs with StaffManager and splits them into two groups. The four special
 * staffs are plain Staff objects, and each non-default one carries a list of powerup-unlock
 * objectives. The five regular staffs are EnemyBlockerStaff objects, and each is tied to one
 * in-game enemy event name. The staff ids, with an underscore appended, match the STAFF_ keys that
 * InitSaveDataCommand registers. The enemy event names match the count-data statistics that
 * InitStatisticsCommand attaches to GameEvent.INGAME_EVENT_STARTED.
 */
using System.Collections.Generic;

public class InitStaffsCommand : AbstractCommand
{
    public InitStaffsCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        // STAFF_DEFAULT has 0 as its second argument, an empty string, three nulls and no
        // objective list. It is the only staff built without objectives.
        StaffManager.Instance.RegisterStaff(new Staff("STAFF_DEFAULT", 0, string.Empty, null, null, null, false), "STAFF_GROUP_SPECIAL");
        // IVORY and EYE_OF_THE_FROG pass two bools after the string, while MAGICIAN below passes
        // the ints 1 and 0 and asks for 2 powerups unlocked instead of 1. The Staff constructor
        // therefore takes these middle arguments in more than one form.
        StaffManager.Instance.RegisterStaff(new Staff("STAFF_IVORY", 2500, "PowerupAtStart", true, false, new List<ObjectiveTarget>() { new ObjectivePowerUpsUnlocked(1, null) }, false), "STAFF_GROUP_SPECIAL");
        StaffManager.Instance.RegisterStaff(new Staff("STAFF_EYE_OF_THE_FROG", 5000, "PowerupsVisible", true, false, new List<ObjectiveTarget>() { new ObjectivePowerUpsUnlocked(1, null) }, false), "STAFF_GROUP_SPECIAL");
        StaffManager.Instance.RegisterStaff(new Staff("STAFF_MAGICIAN", 22000, "AdditionalPowerupSlot", 1, 0, new List<ObjectiveTarget>() { new ObjectivePowerUpsUnlocked(2, null) }, false), "STAFF_GROUP_SPECIAL");
        // Every regular staff passes the same property name, ProhibitedInGameEventName, and
        // differs only in its id, its number and its enemy event. EnemyTilt has a statistic but no
        // staff here.
        StaffManager.Instance.RegisterStaff(new EnemyBlockerStaff("STAFF_OF_THE_FLASH", 7500, "ProhibitedInGameEventName", "EnemySpeedUp", string.Empty), "STAFF_GROUP_REGULAR");
        StaffManager.Instance.RegisterStaff(new EnemyBlockerStaff("STAFF_CANDY_CANE", 8000, "ProhibitedInGameEventName", "EnemyIce", string.Empty), "STAFF_GROUP_REGULAR");
        StaffManager.Instance.RegisterStaff(new EnemyBlockerStaff("STAFF_FEATHERED", 8500, "ProhibitedInGameEventName", "EnemyObstacle", string.Empty), "STAFF_GROUP_REGULAR");
        StaffManager.Instance.RegisterStaff(new EnemyBlockerStaff("STAFF_BLIND_MANS_STICK", 9000, "ProhibitedInGameEventName", "EnemyInvisible", string.Empty), "STAFF_GROUP_REGULAR");
        StaffManager.Instance.RegisterStaff(new EnemyBlockerStaff("STAFF_LARGE", 10000, "ProhibitedInGameEventName", "EnemyLarge", string.Empty), "STAFF_GROUP_REGULAR");
    }
}
