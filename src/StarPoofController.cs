/*
 * Plays the "Poof" clip on this object's sprite animator at Start, then destroys the object when
 * the clip completes, clearing the completion callback first.
 */
using UnityEngine;


public class StarPoofController : MonoBehaviour
{
    // Monobehavior

    void Start()
    {
        Animate();
    }
    
    
    // Appearance
    private void Animate()
    {
        tk2dSpriteAnimator anim = gameObject.GetComponent<tk2dSpriteAnimator>();
        anim.AnimationCompleted = _HandleAnimationCompleted;
        anim.Play("Poof");
    }
    
    // Anime callback
    
    private void _HandleAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        caller.AnimationCompleted = null;
        
        Destroy(gameObject);
    }
    
    
}
