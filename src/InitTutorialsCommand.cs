/*
 * Registers ten tutorials with TutorialsManager, each guarded by a list of objective targets over
 * save variables. The three WORLD_1 tutorials form a chain through their bool flags. The magic
 * tutorials for WORLD_2 to WORLD_5 also need that world unlocked and carry a VarTarget on the
 * matching Upgradable key set to 0. The endless tutorial checks WORLD_6, and the game-completed
 * tutorial checks the values of WORLD_1 through WORLD_5.
 */
using System.Collections.Generic;

public class InitTutorialsCommand : AbstractCommand
{
    public InitTutorialsCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        // RETURNING_USER checks only its own flag, with no world condition.
        TutorialsManager.Instance.RegisterTutorial(new ReturningUserTutorial("RETURNING_USER", new List<ObjectiveTarget>() { new ObjectiveBoolVarTarget("RETURNING_USER", false, ComparisonType.EQUAL, null) }));
        // The WORLD_1 chain works as follows. CONTROLS wants TUTORIAL_CONTROLS false. MANA wants
        // TUTORIAL_CONTROLS true and TUTORIAL_MANA false. MISSIONS wants TUTORIAL_MANA true and
        // TUTORIAL_MISSIONS false. So with CONTROLS done and MANA not yet done, only MANA's flag
        // conditions both match.
        TutorialsManager.Instance.RegisterTutorial(new ControlsTutorial("TUTORIAL_CONTROLS", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_1", ComparisonType.EQUAL, null), new ObjectiveBoolVarTarget("TUTORIAL_CONTROLS", false, ComparisonType.EQUAL, null) }));
        TutorialsManager.Instance.RegisterTutorial(new ManaTutorial("TUTORIAL_MANA", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_1", ComparisonType.EQUAL, null), new ObjectiveBoolVarTarget("TUTORIAL_CONTROLS", true, ComparisonType.EQUAL, null), new ObjectiveBoolVarTarget("TUTORIAL_MANA", false, ComparisonType.EQUAL, null) }));
        TutorialsManager.Instance.RegisterTutorial(new MissionsTutorial("TUTORIAL_MISSIONS", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_1", ComparisonType.EQUAL, null), new ObjectiveBoolVarTarget("TUTORIAL_MANA", true, ComparisonType.EQUAL, null), new ObjectiveBoolVarTarget("TUTORIAL_MISSIONS", false, ComparisonType.EQUAL, null) }));
        // Each magic tutorial pairs its world with one Upgradable key at 0: WORLD_2 with
        // UpgradableStabilize, WORLD_3 with UpgradableGoldenBricks, WORLD_4 with
        // UpgradableMiniBase and WORLD_5 with UpgradableLongBricks.
        TutorialsManager.Instance.RegisterTutorial(new PetrifyMagicTutorial("TUTORIAL_PETRIFY_MAGIC", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_2", ComparisonType.EQUAL, null), new ObjectiveWorldUnlocked("WORLD_2", null), new ObjectiveBoolVarTarget("TUTORIAL_PETRIFY_MAGIC", false, ComparisonType.EQUAL, null) }, new List<VarTarget>() { new VarTarget<int>("UpgradableStabilize", 0) }));
        TutorialsManager.Instance.RegisterTutorial(new GoldenMagicTutorial("TUTORIAL_GOLDEN_MAGIC", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_3", ComparisonType.EQUAL, null), new ObjectiveWorldUnlocked("WORLD_3", null), new ObjectiveBoolVarTarget("TUTORIAL_GOLDEN_MAGIC", false, ComparisonType.EQUAL, null) }, new List<VarTarget>() { new VarTarget<int>("UpgradableGoldenBricks", 0) }));
        TutorialsManager.Instance.RegisterTutorial(new TowerPieceMagicTutorial("TUTORIAL_TOWER_PIECE_MAGIC", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_4", ComparisonType.EQUAL, null), new ObjectiveWorldUnlocked("WORLD_4", null), new ObjectiveBoolVarTarget("TUTORIAL_TOWER_PIECE_MAGIC", false, ComparisonType.EQUAL, null) }, new List<VarTarget>() { new VarTarget<int>("UpgradableMiniBase", 0) }));
        TutorialsManager.Instance.RegisterTutorial(new ShapeShifterMagicTutorial("TUTORIAL_SHAPE_SHIFTER_MAGIC", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_5", ComparisonType.EQUAL, null), new ObjectiveWorldUnlocked("WORLD_5", null), new ObjectiveBoolVarTarget("TUTORIAL_SHAPE_SHIFTER_MAGIC", false, ComparisonType.EQUAL, null) }, new List<VarTarget>() { new VarTarget<int>("UpgradableLongBricks", 0) }));
        // ENDLESS has the same world and flag checks as the magic tutorials but passes no
        // VarTarget list.
        TutorialsManager.Instance.RegisterTutorial(new EndlessTutorial("TUTORIAL_ENDLESS", new List<ObjectiveTarget>() { new ObjectiveStringVarTarget("SelectedWorld", "WORLD_6", ComparisonType.EQUAL, null), new ObjectiveWorldUnlocked("WORLD_6", null), new ObjectiveBoolVarTarget("TUTORIAL_ENDLESS", false, ComparisonType.EQUAL, null) }));
        // Needs each of WORLD_1 to WORLD_5 to be at least 2. For example, values 2, 3, 2, 2, 1
        // fail on WORLD_5. WORLD_6 is not checked.
        TutorialsManager.Instance.RegisterTutorial(new GameCompletedTutorial("TUTORIAL_GAME_COMPLETED", new List<ObjectiveTarget>() { new ObjectiveVarTarget("WORLD_1", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE), new ObjectiveVarTarget("WORLD_2", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE), new ObjectiveVarTarget("WORLD_3", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE), new ObjectiveVarTarget("WORLD_4", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE), new ObjectiveVarTarget("WORLD_5", 2f, ComparisonType.GREATER_THAN_OR_EQUAL, false, null, ValueDirection.FREE) }));
    }
}
