/// <summary>
/// A staff whose perk names the in-game enemy event it keeps away while equipped.
/// </summary>
public class EnemyBlockerStaff : Staff
{
	public EnemyBlockerStaff(string staffName, int price, string perkVarNameIn, string blockedEventNameIn, string noBlockedEventNameIn) : base(staffName, price, perkVarNameIn, blockedEventNameIn, noBlockedEventNameIn, null, false)
	{
	}
}
