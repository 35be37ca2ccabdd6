/*
 * Waits half a second and moves the wizard out. It then resumes brick spawning, paused when the
 * tutorials started, and ends the step.
 */
using UnityEngine;

public class TutorialWizardMoveOutStep : TutorialWizardMoveStep
{   
    public override void StartStep()
    {
        base.StartStep();
        Invoke("_DoMoveOut", 0.5f);
    }

    private void _DoMoveOut()
    {
        _MoveWizardOut("_HandleWizardMoveOutComplete");
    }

    private void _HandleWizardMoveOutComplete()
    {
        Singleton<BrickManager>.Instance.ResumeSpawn();
        _TutorialStepDone();
    }
}
