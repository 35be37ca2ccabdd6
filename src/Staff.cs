using System.Collections.Generic;

/// <summary>
/// A staff for the wizard, equipped through the SelectedStaff var. While equipped its perk var holds
/// the perk value and otherwise the default value (a staff without a perk var has no perk); with
/// unlock targets it stays locked until all of them are met.
/// </summary>
public class Staff : SelectableShopItem
{
	private string _perkVarName;
	private object _perkValue;
	private object _perkDefaultValue;
	private Objective _unlockObjective;

	public Staff(string staffName, int price, string perkVarNameIn, object perkValueIn, object perkDefaultValueIn, List<ObjectiveTarget> unlockTargetsIn, bool isInAppPurchaseItemIn) : base(staffName, price, "SelectedStaff", "SelectableBuyShopItem", isInAppPurchaseItemIn)
	{
		_perkVarName = perkVarNameIn;
		_perkValue = perkValueIn;
		_perkDefaultValue = perkDefaultValueIn;

		if (unlockTargetsIn != null)
		{
			_unlockObjective = new Objective(staffName, true);
			foreach (ObjectiveTarget objectiveTarget in unlockTargetsIn)
			{
				_unlockObjective.AddTarget(objectiveTarget);
			}
		}
	}

	public override bool locked
	{
		get { return _unlockObjective != null && !_unlockObjective.isCompleted; }
	}

	public void Activate()
	{
		_SetPerk(_perkValue);
	}

	public void Deactivate()
	{
		_SetPerk(_perkDefaultValue);
	}

	private void _SetPerk(object value)
	{
		if (!string.IsNullOrEmpty(_perkVarName))
		{
			Singleton<VarManager>.Instance.SetVarGeneric(_perkVarName, value);
		}
	}
}
