/*
 * Teaches the UpgradableStabilize magic with powerups and automatic spawning switched off. After
 * the player taps the magic, a brick is spawned with ids 1 to 6 forbidden and rotation allowed.
 * The powerup is used and a dotted line is shown. After the wizard leaves, brick movement resumes
 * and the dotted line is removed.
 */
using System.Collections.Generic;

public class PetrifyMagicTutorial : Tutorial {

    public PetrifyMagicTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null, List<VarTarget> effectsIn = null) : base(idIn, startObjectivesIn, effectsIn) {
        _powerupsEnabled = false;
        _brickSpawnEnabled = false;
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                     // 0
        _AddPanelStep<TutorialPanelStep>(0);            // 1
        (_AddPanelStep<TutorialTapMagicStep>(1).SetShowContinue(false) as TutorialTapMagicStep).powerUpName = "UpgradableStabilize"; // 2
        (_AddWizardStep<TutorialSpawnBrickStep>() as TutorialSpawnBrickStep).SetForbiddenBricks(new List<int> { 1, 2, 3, 4, 5, 6 }).SetRotationAllowed(true); // 3
        _AddPanelStep<TutorialUsePowerupStep>(2).SetShowContinue(false).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);  // 4
        _AddPanelStep<TutorialShowDottedLineStep>(3);                   // 5
        (_AddWizardStep<TutorialWizardMoveOutStep>() as TutorialWizardMoveStep).updateYPosition = false; // 6
        _AddStep<TutorialResumeBrickMoveStep>();                        // 7
        // Removing the dotted line is the last step, so it runs after movement has resumed rather
        // than when the wizard leaves.
        _AddStep<TutorialRemoveDottedLineStep>();                       // 8
    }

}
