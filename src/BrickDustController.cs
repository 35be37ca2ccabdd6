/*
 * Plays a one-shot sprite animation at a fixed depth, then destroys its own game object once the
 * clip completes.
 */
using UnityEngine;

public class BrickDustController : MonoBehaviour 
{
	public string animationName = "Dust";

	void Start() 
	{
		// Move to a fixed depth.
		Vector3 position = transform.position; position.z = 3f; 
		transform.position = position;

		// Play the animation FX.
		Animate();
	}

	void Animate() 
	{
		tk2dSpriteAnimator animator = base.gameObject.GetComponent<tk2dSpriteAnimator>();
		// Assignment replaces any earlier completion handler; the handler unhooks itself before
		// destroying the object.
		animator.AnimationCompleted = _HandleAnimationCompleted;
		animator.Play(animationName);
	}

	private void _HandleAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) 
	{
		caller.AnimationCompleted = null;

		// Destroy self.
		Destroy(base.gameObject);
	}
}
