/*
 * Plays the wizard's outfit-change animation and writes the chosen outfit, mask and hat into the
 * selection vars. StartStep poses the wizard, then Invoke runs _Cast after 2 s and _ChangeOutfit
 * 0.3 s later. _RemoveLightning follows 0.3 s after that and ends the step about 2.6 s in. The
 * setters store their values before the step starts.
 */
using UnityEngine;

public class TutorialChangeOutfitStep : TutorialWizardStep {

    private GameObject lightningObject;

    private GameObject _character;
    protected string _outfit;
    protected string _hat;
    protected string _mask;

    public override void StartStep() {
        base.StartStep();

        EventManager.Instance.DispatchEvent(new EffectEvent(EffectEvent.START_CHANGE_OUTFIT));
        wizardObject.GetComponent<TutorialWizardAnimator>().Pose();
        // Invoke finds methods by name, so renaming _Cast or the later targets breaks the chain.
        Invoke("_Cast", 2);
    }

    private void _Cast() {
        wizardObject.GetComponent<TutorialWizardAnimator>().Cast();

        Invoke("_ChangeOutfit", 0.3f);
    }

    private void _ChangeOutfit() {
        EventManager.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_SPAWN_BRICK));
        EventManager.Instance.DispatchEvent(new EffectEvent(EffectEvent.STOP_CHANGE_OUTFIT));


        // The character is found by name at each change. The lightning runs from the wizard's
        // CastEffectsContainer to the character, and a POOF effect spawns at the character's
        // position.
        _character = GameObject.Find("CharacterContainer");
        GameObject castEffectsObject = WBTools.FindChildByName(wizardObject, "CastEffectsContainer");
        lightningObject = ResourceManager.Instance.InstantiateByName("LIGHTNING", new Vector3(0, 0, 6));
        Lightning lightning = lightningObject.GetComponent<Lightning>();
        lightning.segments = 10;
        lightning.startWidth = 0.2f;
        lightning.endWidth = 0.2f;
        lightning.range = 0.4f;
        lightning.start = castEffectsObject.transform.position;
        lightning.end = _character.transform.position;
        ResourceManager.Instance.InstantiateByName("POOF", _character.transform.position);


        // Only values that were set are written, so a step given just a hat keeps the current
        // outfit and mask.
        if (_outfit != null) 
            VarManager.Instance.SetVar<string>("SelectedOutfit", _outfit);
        if (_mask != null) 
            VarManager.Instance.SetVar<string>("SelectedMask", _mask);
        if (_hat != null)
            VarManager.Instance.SetVar<string>("SelectedHat", _hat);


        Invoke("_RemoveLightning", 0.3f);
    }

    private void _RemoveLightning() {
        // Destroys the lightning if it exists, then calls _TutorialStepDone as the last act of the
        // chain.
        if (lightningObject != null)
            Destroy(lightningObject);

        _TutorialStepDone();
    }

    /// <summary>
    /// Each setter returns this so calls can chain, as in SetHat(...).SetOutFit(...).SetMask(...).
    /// </summary>
    public TutorialChangeOutfitStep SetOutFit(string outfit) {
        _outfit = outfit;
        return this;
    }

    public TutorialChangeOutfitStep SetHat(string hat) {
        _hat = hat;
        return this;
    }

    public TutorialChangeOutfitStep SetMask(string mask) {
        _mask = mask;
        return this;
    }
}
