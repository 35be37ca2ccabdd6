/*
 * Tweens the wizard's container horizontally in and out for tutorial steps and announces each move
 * through effect events. StartStep must run before either move because it caches the container as
 * the wizard's parent. Both moves take the name of their completion method as a string, which
 * iTween calls on this step's GameObject, so subclasses pass the name of one of their own methods.
 */
using UnityEngine;
using System.Collections;

public class TutorialWizardMoveStep : TutorialWizardStep
{
    private GameObject _wizardObjectContainer;
    public bool updateYPosition = true;

    public override void StartStep()
    {
        base.StartStep();
        // The tweens and scale flips act on this parent, so the wizard's own local transform is
        // left alone.
        _wizardObjectContainer = wizardObject.transform.parent.gameObject;
    }

    protected void _MoveWizardIn(string onCompleteHandler)
    {
        _wizardObjectContainer.transform.localScale = new Vector3(1f, 1f, 1f);

        Hashtable paramsTable = new Hashtable();
        paramsTable.Add("x", -5.5f);
        paramsTable.Add("time", 0.5f);
        paramsTable.Add("delay", 1);
        paramsTable.Add("easetype", "easeOutBack");
        paramsTable.Add("oncomplete", onCompleteHandler);
        paramsTable.Add("oncompletetarget", gameObject);

        iTween.MoveTo(_wizardObjectContainer, paramsTable);
        // Fires at 1 s, when the tween's 1 s delay ends, so the show event coincides with the
        // wizard starting to move.
        Invoke("_OnMoveWizardMoveInStart", 1f);
    }

    private void _OnMoveWizardMoveInStart()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_SHOW_MASTER, null, 0f));
    }

    protected void _MoveWizardOut(string onCompleteHandler)
    {
        wizardObject.GetComponent<TutorialWizardAnimator>().Idle();
        // Mirrors the container horizontally for the exit; _MoveWizardIn sets the x scale back to
        // 1.
        _wizardObjectContainer.transform.localScale = new Vector3(-1f, 1f, 1f);

        Hashtable paramsTable = new Hashtable();
        paramsTable.Add("x", -13);
        paramsTable.Add("time", 0.5f);
        paramsTable.Add("delay", 0.5f);
        paramsTable.Add("easetype", "easeInBack");
        paramsTable.Add("oncomplete", onCompleteHandler);
        paramsTable.Add("oncompletetarget", gameObject);

        iTween.MoveTo(_wizardObjectContainer, paramsTable);
        // The hide event is timed to the tween's 0.5 s delay, so it fires as the wizard starts
        // toward x = -13, where StartTutorials first places the container.
        Invoke("_OnMoveWizardMoveOutStart", 0.5f);
    }

    private void _OnMoveWizardMoveOutStart()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_HIDE_MASTER, null, 0f));
    }
}
