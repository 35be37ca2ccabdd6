/*
 * Builds the controls tutorial. The constructor switches off powerups, undos, health and mana
 * while it runs, and _Init pre-places two bricks in infinite mode. _CreateSteps queues the wizard,
 * panel and action steps in the order they run.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlsTutorial : Tutorial {

    /// <summary>
    /// Passes the id and optional start objectives on to Tutorial, which registers the completion
    /// flag. The four flags set here are read back through the public enabled properties of
    /// Tutorial.
    /// </summary>
    public ControlsTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null) : base(idIn, startObjectivesIn) {
        _powerupsEnabled = false;
        _undosEnabled = false;
        _healthEnabled = false;
        _manaEnabled = false;
    }

    protected override void _Init() {
        // The preset bricks are created only in the INFINITE game type, so other game types start
        // without them.
        if (GameManager.Instance.gameType == GameType.INFINITE) {
            // Each brick gets shrink 0 and is placed as a tutorial brick before its rotation
            // around the z axis is set.
            Brick brick = BrickManager.Instance.CreateBrick(2, new Vector3(1.392832f, 8.179679f, 5f));
            brick.shrink = 0;
            brick.PlaceAsTutorialBrick();
            brick.transform.localRotation = Quaternion.Euler(0, 0, 157.3106f);

            brick = BrickManager.Instance.CreateBrick(6, new Vector3(-1.754022f, 8.341065f, 5f));
            brick.shrink = 0;
            brick.PlaceAsTutorialBrick();
            brick.transform.localRotation = Quaternion.Euler(0, 0, 34.1139f);
        }
    }

    /// <summary>
    /// Panel numbers 0 to 8 pick the localized texts and count apart from the step indices, so step
    /// 11 shows text 7. The move-out step is cast to TutorialWizardMoveStep to reach
    /// updateYPosition, and that line throws if the cast gives null.
    /// </summary>
    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                 // 0
        _AddPanelStep<TutorialPanelStep>(0);                                        // 1
        _AddPanelStep<TutorialPanelStep>(1);                                        // 2
        _AddPanelStep<TutorialPanelStep>(2);                                        // 3
        _AddWizardStep<TutorialSpawnBrickStep>();                                   // 4
        _AddPanelStep<TutorialMoveBrickStep>(3).SetShowContinue(false);             // 5
        _AddPanelStep<TutorialRotateBrickStep>(4).SetShowContinue(false).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY); // 6
        _AddPanelStep<TutorialDropBrickStep>(5).SetShowContinue(false).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY); // 7
        _AddStep<TutorialPlaceBrickStep>();                                                                       // 8
        _AddPanelStep<TutorialPanelStep>(6).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);        // 9
        _AddWizardStep<TutorialWaitForFallenBrickStep>();                           // 10
        _AddPanelStep<TutorialShowHealthStep>(7);                   // 11
        _AddPanelStep<TutorialPanelStep>(8);                        // 12
        _AddWizardStep<TutorialStartGameStep>();                                    // 13
        (_AddWizardStep<TutorialWizardMoveOutStep>() as TutorialWizardMoveStep).updateYPosition = false; // 14
    }

}
