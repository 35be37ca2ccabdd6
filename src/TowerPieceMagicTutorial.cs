/*
 * Teaches the UpgradableMiniBase magic with powerups and automatic spawning switched off, in the
 * same order as the golden magic tutorial. The player taps the magic, a rotatable brick is spawned
 * and the powerup is used. A final panel shows, brick movement resumes, and then the wizard moves
 * out.
 */
using System.Collections.Generic;

public class TowerPieceMagicTutorial : Tutorial {
    
    public TowerPieceMagicTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null, List<VarTarget> effectsIn = null) : base(idIn, startObjectivesIn, effectsIn) {
        _powerupsEnabled = false;
        _brickSpawnEnabled = false;
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        // Sets a static direction on StandardMiniBaseCreator when the steps are built, before any
        // step runs. Being static, the value is shared by every user of that class.
        StandardMiniBaseCreator.DIRECTION = -1;
        _AddWizardStep<TutorialWizardMoveInStep>();                                                                 // 0
        _AddPanelStep<TutorialPanelStep>(0).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);        // 1
        (_AddPanelStep<TutorialTapMagicStep>(1).SetShowContinue(false) as TutorialTapMagicStep).powerUpName = "UpgradableMiniBase";                            // 2 
        (_AddWizardStep<TutorialSpawnBrickStep>() as TutorialSpawnBrickStep).SetRotationAllowed(true);             // 3
        _AddPanelStep<TutorialUsePowerupStep>(2).SetShowContinue(false);                                            // 4
        _AddPanelStep<TutorialPanelStep>(3).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);       // 5
        _AddStep<TutorialResumeBrickMoveStep>();                                                                    // 6
        (_AddWizardStep<TutorialWizardMoveOutStep>() as TutorialWizardMoveStep).updateYPosition = false;          // 7
    }
}
