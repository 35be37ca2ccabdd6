/*
 * Teaches the UpgradableLongBricks magic with powerups and automatic spawning switched off. The
 * flow matches the golden magic tutorial, except that brick movement resumes after the wizard
 * move-out step instead of before it.
 */
using System.Collections.Generic;

public class ShapeShifterMagicTutorial : Tutorial {

    /// <summary>
    /// Effects passed here are applied by Tutorial.Complete once the tutorial finishes.
    /// </summary>
    public ShapeShifterMagicTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null, List<VarTarget> effectsIn = null) : base(idIn, startObjectivesIn, effectsIn) {
        _powerupsEnabled = false;
        _brickSpawnEnabled = false;
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                                                     // 0
        _AddPanelStep<TutorialPanelStep>(0);            // 1
        (_AddPanelStep<TutorialTapMagicStep>(1).SetShowContinue(false) as TutorialTapMagicStep).powerUpName = "UpgradableLongBricks";                                 // 2 
        (_AddWizardStep<TutorialSpawnBrickStep>() as TutorialSpawnBrickStep).SetRotationAllowed(true);                 // 3
        // The use-powerup panel is built with SetShowContinue(false), like the tap step before it.
        _AddPanelStep<TutorialUsePowerupStep>(2).SetShowContinue(false);                                                 // 4
        _AddPanelStep<TutorialPanelStep>(3);            // 5
        (_AddWizardStep<TutorialWizardMoveOutStep>() as TutorialWizardMoveStep).updateYPosition = false;               // 6
        _AddStep<TutorialResumeBrickMoveStep>();                                                                         // 7
    }
}
