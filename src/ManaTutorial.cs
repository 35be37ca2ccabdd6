/*
 * Teaches mana and undo with powerups switched off. In infinite mode one brick is pre-placed, then
 * panels show mana, ask for an undo and refill mana before the wizard leaves.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManaTutorial : Tutorial {

    public ManaTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null) : base(idIn, startObjectivesIn) {
        _powerupsEnabled = false;
    }

    protected override void _Init() {
        // Creates the same first preset brick as the controls tutorial, and only in the INFINITE
        // game type.
        if (GameManager.Instance.gameType == GameType.INFINITE) {
            Brick brick = BrickManager.Instance.CreateBrick(2, new Vector3(1.392832f, 8.179679f, 5f));
            brick.shrink = 0;
            brick.PlaceAsTutorialBrick();
            brick.transform.localRotation = Quaternion.Euler(0, 0, 157.3106f);
        }
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                 // 0
        _AddPanelStep<TutorialPanelStep>(0);                        // 1
        _AddPanelStep<TutorialShowManaStep>(1);                                     // 2
        // The undo panel is built with SetShowContinue(false), unlike the mana display and refill
        // panels around it.
        _AddPanelStep<TutorialUseUndoStep>(2).SetShowContinue(false);               // 3
        _AddPanelStep<TutorialPanelStep>(3).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);        // 4
        _AddPanelStep<TutorialRefillManaStep>(4);                                   // 5
        _AddWizardStep<TutorialWizardMoveOutStep>();                                // 6
    }

}
