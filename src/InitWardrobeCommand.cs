/*
 * Sets up the wardrobe. Execute first builds four Objective objects from var-comparison targets,
 * then registers masks, outfits and hats with the WardrobeManager singleton, passing those
 * objectives to the items that need them. The objectives have to be built first because the same
 * Objective instances are handed to several items. Targets name var keys such as
 * RESTORED_SAVE_DATA, which InitVarsCommand registers as a bool starting false.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;


public class InitWardrobeCommand : AbstractCommand
{
	/// <summary>
	/// Initializes a new instance of the <see cref="InitWardrobeCommand"/> class.
	/// </summary>
	public InitWardrobeCommand() : base (null, null)
	{
	}
	
	/// <summary>
	/// Execute this instance.
	/// </summary>
	public override void Execute()
	{
		// One target for each of WORLD_1 to WORLD_5, each compared with GREATER_THAN_OR_EQUAL
		// against 1. A world var holding 1 meets its target here but not the matching one in the
		// unlock list, which needs 2.
		List<ObjectiveTarget> legendaryActiveTargets = new List<ObjectiveTarget>()
		{
			new ObjectiveVarTarget("WORLD_1", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_2", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_3", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_4", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_5", 1f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
		};

		Objective legendaryActiveObjective = new Objective("MASK_LEGENDARY_ACTIVE", true);
		// Adds the targets to the objective one by one; the list is not used again after this
		// loop.
		foreach (ObjectiveTarget objectiveTarget in legendaryActiveTargets)
		{
			legendaryActiveObjective.AddTarget(objectiveTarget);
		}
		
		// Same five world keys as above, but with a threshold of 2.
		List<ObjectiveTarget> legendaryUnlockTargets = new List<ObjectiveTarget>()
		{
			new ObjectiveVarTarget("WORLD_1", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_2", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_3", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_4", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
			new ObjectiveVarTarget("WORLD_5", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE),
		};

		Objective legendaryUnlockObjective = new Objective("MASK_LEGENDARY_UNLOCK", true);
		foreach (ObjectiveTarget objectiveTarget in legendaryUnlockTargets)
		{
			legendaryUnlockObjective.AddTarget(objectiveTarget);
		}
		
		// Bool targets compare with EQUAL against true, so a var at false, such as
		// RESTORED_SAVE_DATA at its registered start value, does not meet the target.
		Objective graduationHatActiveObjective = new Objective("GRADUATION_ACTIVE", true);
		graduationHatActiveObjective.AddTarget(new ObjectiveBoolVarTarget("TUTORIAL_ENDLESS", true, ComparisonType.EQUAL, null));

		Objective dutchHatActiveObjective = new Objective("HAT_DUTCH_ACTIVE", true);
		dutchHatActiveObjective.AddTarget(new ObjectiveBoolVarTarget("RESTORED_SAVE_DATA", true, ComparisonType.EQUAL, null));

		// Items given null for both objective arguments get no condition from this command. The
		// DUTCH items get dutchHatActiveObjective, and the LEGENDARY items get both legendary
		// objectives in that order.
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_DEFAULT", 0, false, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_FEMALE", 0, false, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_DUTCH", 0, false, dutchHatActiveObjective, null, false));
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_PRO", 400, false, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_SMOKING", 1000, false, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_LEPRECHAUN", 1800, false, null, null, false));
		// The same two legendary Objective instances go to the legendary mask, outfit and hat, so
		// all three share one object each rather than holding copies.
		Singleton<WardrobeManager>.Instance.RegisterMask(new Mask("MASK_LEGENDARY", 0, false, legendaryActiveObjective, legendaryUnlockObjective, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_DEFAULT", 0, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_FEMALE", 0, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_DUTCH", 0, dutchHatActiveObjective, null, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_PRO", 2500, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_SMOKING", 3200, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_LEPRECHAUN", 5000, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterOutfit(new Outfit("OUTFIT_LEGENDARY", 0, legendaryActiveObjective, legendaryUnlockObjective, false));
		// Registered as a hat, matching the NONE_ var key that InitVarsCommand starts at 2.
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("NONE", 0, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_FEMALE", 0, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_DUTCH", 0, dutchHatActiveObjective, null, false));
		// The only item given graduationHatActiveObjective.
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("GRADUATION", 0, graduationHatActiveObjective, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_POINTY_ORANGE", 450, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_PRO", 7500, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_SMOKING", 10000, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_LEPRECHAUN", 15000, null, null, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_LEGENDARY", 0, legendaryActiveObjective, legendaryUnlockObjective, false));
		Singleton<WardrobeManager>.Instance.RegisterHat(new Hat("HAT_CHRISTMAS", 0, null, null, false));
	}

}
