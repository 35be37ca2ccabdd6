/*
 * Teaches the UpgradableGoldenBricks magic with powerups and automatic brick spawning switched
 * off. The player taps the magic, and a brick is spawned with rotation allowed. The powerup is
 * used and brick movement resumes before the wizard leaves.
 */
using System.Collections.Generic;

public class GoldenMagicTutorial : Tutorial {

    /// <summary>
    /// effectsIn is passed on, so Tutorial.Complete sets each VarTarget to its target when the
    /// tutorial finishes.
    /// </summary>
    public GoldenMagicTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null, List<VarTarget> effectsIn = null) : base(idIn, startObjectivesIn, effectsIn) {
        _powerupsEnabled = false;
        _brickSpawnEnabled = false;
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                                                     // 0
        _AddPanelStep<TutorialPanelStep>(0).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);                       // 1
        (_AddPanelStep<TutorialTapMagicStep>(1).SetShowContinue(false) as TutorialTapMagicStep).powerUpName = "UpgradableGoldenBricks";                                // 2 
        (_AddWizardStep<TutorialSpawnBrickStep>() as TutorialSpawnBrickStep).SetRotationAllowed(true);                 // 3
        _AddPanelStep<TutorialUsePowerupStep>(2).SetShowContinue(false);                                                // 4
        _AddPanelStep<TutorialPanelStep>(3);                                                                            // 5
        // Brick movement resumes after the last panel text and before the wizard move-out step,
        // which is built with updateYPosition set to false.
        _AddStep<TutorialResumeBrickMoveStep>();                                                                        // 6
        (_AddWizardStep<TutorialWizardMoveOutStep>() as TutorialWizardMoveStep).updateYPosition = false;              // 7
    }
}
