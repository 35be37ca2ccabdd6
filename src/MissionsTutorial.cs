/*
 * Introduces missions with powerups switched off and an empty _Init. The wizard enters and three
 * text panels run. An energy step built with SetShowContinue(false) follows, and then the wizard
 * leaves.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionsTutorial : Tutorial {
    private GameObject _energyBar;

    public MissionsTutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null) : base(idIn, startObjectivesIn) {
        _powerupsEnabled = false;
    }

    protected override void _Init() {
    }

    protected override void _CreateSteps() {
        _AddWizardStep<TutorialWizardMoveInStep>();                                 // 0
        _AddPanelStep<TutorialPanelStep>(0).SetEffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY);        // 1
        _AddPanelStep<TutorialPanelStep>(1);                            // 2
        _AddPanelStep<TutorialPanelStep>(2);                            // 3
        _AddPanelStep<TutorialUseEnergyStep>(3).SetShowContinue(false);// 4
        _AddWizardStep<TutorialWizardMoveOutStep>();                                // 5
    }

}
