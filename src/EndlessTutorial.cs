/*
 * Runs a closing sequence with no preset bricks and no disabled features. The wizard enters, the
 * outfit step sets the hat to GRADUATION, fireworks play over two panels, two more panels follow,
 * and the wizard leaves.
 */
using System.Collections.Generic;

public class EndlessTutorial : Tutorial {

    public EndlessTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null) : base(idIn, startObjectivesIn) {
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                 // 0
        _AddPanelStep<TutorialPanelStep>(0).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);        // 1

        (_AddWizardStep<TutorialChangeOutfitStep>() as TutorialChangeOutfitStep).SetHat("GRADUATION");      // 2

        // Fireworks start here and stop at step 6, so panels 1 and 2 show while they play.
        _AddWizardStep<TutorialStartFireworksStep>();                               // 3
        _AddPanelStep<TutorialPanelStep>(1);                            // 4
        _AddPanelStep<TutorialPanelStep>(2);                            // 5
        _AddWizardStep<TutorialStopFireworksStep>();                                // 6
        _AddPanelStep<TutorialPanelStep>(3);                            // 7
        _AddPanelStep<TutorialPanelStep>(4);                            // 8
        _AddWizardStep<TutorialWizardMoveOutStep>();                                // 9
    }

}
