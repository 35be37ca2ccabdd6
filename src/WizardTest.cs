/*
 * Space toggles this object's tk2dSpriteAnimator between the WizardIdle and WizardAction01 clips;
 * any state other than WizardIdle playing, including no clip at all, switches to WizardIdle.
 */
using UnityEngine;

public class WizardTest : MonoBehaviour {
    private tk2dSpriteAnimator spriteAnimator;
    private tk2dSpriteAnimationClip animIdle;
    private tk2dSpriteAnimationClip animAction01;

    void Start() {
        spriteAnimator = GetComponent<tk2dSpriteAnimator>();
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Space)) {
            ChangeSprite();
        }
    }

    private void ChangeSprite() {
        if (spriteAnimator.IsPlaying("WizardIdle")) {
            spriteAnimator.Play("WizardAction01");
        }
        else {
            spriteAnimator.Play("WizardIdle");
        }
    }
}
