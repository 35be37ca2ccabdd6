/*
 * Drives the Outfit, Mask, Hat and Staff child animators as one character by playing a named clip
 * on each animator that has it. The outfit animator's completion is re-raised as
 * AnimationCompleted.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CharacterAnimationController : MonoBehaviour
{
	#region Events

	public Action AnimationCompleted;

	#endregion
	#region Members

	private GameObject _outfitObject;
	private GameObject _maskObject;
	private GameObject _hatObject;
	private GameObject _staffObject;

	private List<tk2dSpriteAnimator> _mainAnimators;

	public GameObject outfitObject
	{
		get
		{
			return _outfitObject;
		}
	}

	#endregion

	#region MonoBehaviour methods

	private void Awake()
	{
		// Get animator, animation clips, props, etc.
		_outfitObject = WBTools.FindChildByName(gameObject, "Outfit");
		_maskObject = WBTools.FindChildByName(gameObject, "Mask");
		_hatObject = WBTools.FindChildByName(gameObject, "Hat");
		_staffObject = WBTools.FindChildByName(gameObject, "Staff");

		_mainAnimators = new List<tk2dSpriteAnimator>();
		_mainAnimators.Add(_outfitObject.GetComponent<tk2dSpriteAnimator>());
		_mainAnimators.Add(_maskObject.GetComponent<tk2dSpriteAnimator>());
		_mainAnimators.Add(_hatObject.GetComponent<tk2dSpriteAnimator>());
		_mainAnimators.Add(_staffObject.GetComponent<tk2dSpriteAnimator>());
		// Only the outfit clip reports completion, so the character counts as finished when the
		// Outfit clip ends. Plain assignment replaces any other handler on that animator.
		_mainAnimators[0].AnimationCompleted = _HandleAnimationCompleted;
	}

	#endregion

	#region Public methods

	public void Play(string animationName)
	{
		foreach(tk2dSpriteAnimator spriteAnimator in _mainAnimators)
		{
			// Animators without the clip keep playing whatever they played before; for example, a
			// prop without a "cast" clip stays on its previous animation.
			if(spriteAnimator.GetClipByName(animationName) != null)
			{
				spriteAnimator.Play(animationName);
			}
		}
	}

	#endregion

	#region Private methods

	private void _HandleAnimationCompleted(tk2dSpriteAnimator spriteAnimator, 
	                                       tk2dSpriteAnimationClip spriteAnimationClip)
	{
		_OnAnimationCompleted();
	}

	private void _OnAnimationCompleted()
	{
		if(AnimationCompleted != null)
		{
			AnimationCompleted();
		}
	}

	#endregion
}
