/*
 * Plays the game-completed sequence. The wizard enters and one panel shows, then the outfit step
 * sets the legendary hat, outfit and mask. Fireworks run over three panels and stop, and the
 * wizard leaves; _Init adds nothing and no feature is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCompletedTutorial : Tutorial {

    public GameCompletedTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null) : base(idIn, startObjectivesIn) {
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                 // 0
        _AddPanelStep<TutorialPanelStep>(0);                                        // 1
        (_AddWizardStep<TutorialChangeOutfitStep>() as TutorialChangeOutfitStep).SetHat("HAT_LEGENDARY").SetOutFit("OUTFIT_LEGENDARY").SetMask("MASK_LEGENDARY");  // 2
        // Fireworks begin after the outfit change and run until step 7, covering texts 1 to 3.
        _AddWizardStep<TutorialStartFireworksStep>();                               // 3
        _AddPanelStep<TutorialPanelStep>(1);                            // 4
        _AddPanelStep<TutorialPanelStep>(2);                            // 5
        _AddPanelStep<TutorialPanelStep>(3);                            // 6
        _AddWizardStep<TutorialStopFireworksStep>();                                // 7
        _AddWizardStep<TutorialWizardMoveOutStep>();                                // 8
    }

}
