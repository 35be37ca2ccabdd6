/*
 * Every 3 to 5 seconds, plays a random action on the active equipment animators, then returns them
 * to idle when the fourth child's clip finishes. Start picks the first delay and action and caches
 * the animators of the first four children, so there must be at least four. Update fires once the
 * delay has passed and then rerolls both the delay and the action.
 */
using UnityEngine;
using System.Collections.Generic;

public class FigureShopCharacterAction : MonoBehaviour {
	
	private float fMin = 3.0f;
	private float fMax = 5.0f;
	private float fTimeInterval;
	private float fTime;
	
	private int iAction;
	
	private List<tk2dSpriteAnimator> listCharacterEquip;
	
	private string[] arrayActionName = new string[] {
		"idle",
		"cast",
		"action",
		"waving"
	};
	
	/// <summary>
	/// Indexed by iAction - 1, so actions 1 to 3 map to these three clips and idle has no clip.
	/// </summary>
	private string[] arrayActionAudioName = new string[] {
		"SPEECH_WIZARD_CAST_04",
		"SPEECH_WIZARD_CAST_03",
		"SPEECH_WIZARD_HELLO_05"
	};
	
	void Start () {
		fTimeInterval = Random.Range(fMin, fMax);
		fTime = Time.time;
		// Random.Range(0, 100) yields 0 to 99. For example, 65 falls in 50 to 79 and picks action
		// 2.
		iAction = Random.Range(0, 100);
		if (iAction < 50) { //50% waving
			iAction = 3;
		} else if (iAction < 80) { //30% action
			iAction = 2;
		} else { //20% cast
			iAction = 1;
		}
		
		listCharacterEquip = new List<tk2dSpriteAnimator>(4);
		for (int a=0; a<4; a++) {
			listCharacterEquip.Add(gameObject.transform.GetChild(a).GetComponent<tk2dSpriteAnimator>());
		}
	}
	
	void Update () {
		if (Time.time-fTime >= fTimeInterval) {
			for (int a=0; a<listCharacterEquip.Count; a++) {
				if (!listCharacterEquip[a].gameObject.activeInHierarchy) {
					continue;
				}
				listCharacterEquip[a].PlayFromFrame(arrayActionName[iAction], 0);
				// This runs inside the loop, so the clip plays once for each active animator.
				Singleton<AudioManager>.Instance.PlayClip(arrayActionAudioName[iAction-1], 0.0f, 1.13f, 0.3f);
			}
			// The handler unsubscribes itself once the clip completes.
			listCharacterEquip[3].AnimationCompleted += AnimationCompleted;
			
			
			fTimeInterval = Random.Range(fMin, fMax);
			fTime = Time.time;
			iAction = Random.Range(0, 100);
			if (iAction < 50) { //50% waving
				iAction = 3;
			} else if (iAction < 80) { //30% action
				iAction = 2;
			} else { //20% cast
				iAction = 1;
			}
		} 
	}
	
	private void AnimationCompleted(tk2dSpriteAnimator spriteAnimator, tk2dSpriteAnimationClip spriteAnimationClip) {
		for (int a=0; a<listCharacterEquip.Count; a++) {
			if (!listCharacterEquip[a].gameObject.activeInHierarchy) {
				continue;
			}
			
			listCharacterEquip[a].PlayFromFrame(arrayActionName[0], 0);
		}
		
		listCharacterEquip[3].AnimationCompleted -= AnimationCompleted;
	}
}
