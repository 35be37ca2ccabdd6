/*
 * Gives returning players a mana and undo refresher, followed by a run of text panels. The outfit
 * then changes to the DUTCH hat, outfit and mask, and a last panel shows before the wizard leaves.
 * No features are disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReturningUserTutorial : Tutorial {

    /// <summary>
    /// The null skips the effects list, so Complete only sets the completion flag; true becomes the
    /// registered default of that flag.
    /// </summary>
    public ReturningUserTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null) : base(idIn, startObjectivesIn, null, true) { // last bool is what the default value of the bool in the save should be
    }

    protected override void _Init() {
        // In INFINITE mode the same single preset brick as in the mana tutorial is placed.
        if (GameManager.Instance.gameType == GameType.INFINITE) {
            Brick brick = BrickManager.Instance.CreateBrick(2, new Vector3(1.392832f, 8.179679f, 5f));
            brick.shrink = 0;
            brick.PlaceAsTutorialBrick();
            brick.transform.localRotation = Quaternion.Euler(0, 0, 157.3106f);
        }
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                     // 0
        _AddPanelStep<TutorialPanelStep>(0);            // 1
        _AddPanelStep<TutorialPanelStep>(1);            // 2
        _AddPanelStep<TutorialShowManaStep>(2);                         // 3
        _AddPanelStep<TutorialUseUndoStep>(3).SetShowContinue(false);   // 4
        _AddPanelStep<TutorialPanelStep>(4);            // 5
        _AddPanelStep<TutorialRefillManaStep>(5);                       // 6
        _AddPanelStep<TutorialPanelStep>(6);            // 7
        _AddPanelStep<TutorialPanelStep>(7);            // 8
        _AddPanelStep<TutorialPanelStep>(8);            // 9
        _AddPanelStep<TutorialPanelStep>(9);            // 10
        _AddPanelStep<TutorialPanelStep>(10);           // 11
        (_AddWizardStep<TutorialChangeOutfitStep>() as TutorialChangeOutfitStep).SetHat("HAT_DUTCH").SetOutFit("OUTFIT_DUTCH").SetMask("MASK_DUTCH");   // 12
        // Text 11 follows the outfit change, so the panel numbers keep counting past the wizard
        // step.
        _AddPanelStep<TutorialPanelStep>(11);           // 13
        _AddWizardStep<TutorialWizardMoveOutStep>();                    // 14
    }

}
