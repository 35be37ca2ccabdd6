/*
 * Starts the wizard's move-in tween and finishes the tutorial step once that tween completes.
 */
using UnityEngine;

public class TutorialWizardMoveInStep : TutorialWizardMoveStep
{   
    public override void StartStep()
    {
        base.StartStep();
        _MoveWizardIn("_HandleWizardMoveInComplete");
    }

    private void _HandleWizardMoveInComplete()
    {
        _TutorialStepDone();
    }
}
