/*
 * Keeps the outfit, hat and mask children showing the selected items. At Start, and on each
 * selection event, the matching item's animation library is cloned onto that child's animator. A
 * child is hidden when no animation resource exists for the item.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterWardrobe : MonoBehaviour {
    private GameObject _outfitObject;
	private GameObject _maskObject;
	private GameObject _hatObject;
	/// <summary>
	/// Keyed by child name. A missing key means the child still holds its original library, which
	/// must not be destroyed.
	/// </summary>
	private Dictionary<string, bool> _destroyPreviousAnimation;
	
	// Use this for initialization
	private void Start () {
		_outfitObject = WBTools.FindChildByName(gameObject, "Outfit");
		_maskObject = WBTools.FindChildByName(gameObject, "Mask");
		_hatObject = WBTools.FindChildByName(gameObject, "Hat");
		
		EventManager.Instance.AddEventListener("SelectedOutfit", _HandleOutfitChange);
		EventManager.Instance.AddEventListener("SelectedHat", _HandleHatChange);
		EventManager.Instance.AddEventListener("SelectedMask", _HandleMaskChange);
		
		// Must exist before the three initial handler calls below, which all read it.
		_destroyPreviousAnimation = new Dictionary<string, bool>(); 
		_HandleOutfitChange(null);
		_HandleHatChange(null);
		_HandleMaskChange(null);
    }
	
	private void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener("SelectedOutfit", _HandleOutfitChange);
			EventManager.Instance.RemoveEventListener("SelectedHat", _HandleHatChange);
			EventManager.Instance.RemoveEventListener("SelectedMask", _HandleMaskChange);
		}
	}
	
	private void _HandleOutfitChange(BaseEvent e) {
        Outfit outfit = WardrobeManager.Instance.selectedOutfit;
		if (outfit != null) {
			changeSpriteAnimation(_outfitObject, outfit.varName);
		}
	}
	
	private void _HandleHatChange(BaseEvent e) {
        Hat hat = WardrobeManager.Instance.selectedHat;
		if (hat != null) {
			changeSpriteAnimation(_hatObject, hat.varName);
		}
	}
	
	private void _HandleMaskChange(BaseEvent e) {
        Mask mask = WardrobeManager.Instance.selectedMask;
		if (mask != null) {
			// Move the mask in front of or behind the hat, based on its configuration
			Vector3 maskPosition = _maskObject.transform.localPosition;
			// The mask's z is set to -0.5 to sit in front of the hat, or to -0.15 to sit behind
			// it.
			maskPosition.z = mask.inFrontOfHat ? -.5f : -.15f;
			_maskObject.transform.localPosition = maskPosition;
			
			changeSpriteAnimation(_maskObject, mask.varName);
		}
	}
	
	private void changeSpriteAnimation(GameObject go, string varname) {
		tk2dSpriteAnimator animator = go.GetComponent<tk2dSpriteAnimator>();
		bool resourceExists = ResourceManager.Instance.ResourceExists(varname + "_ANIMATION");
		// A missing "<varname>_ANIMATION" resource hides the child and leaves its animator
		// untouched.
		go.SetActive(resourceExists);
		if (resourceExists) {
			GameObject spriteAnimationObject = ResourceManager.Instance.GetByName(varname + "_ANIMATION");    
	        GameObject oldAnim = animator.Library.gameObject;
			animator.Library = Instantiate(spriteAnimationObject.GetComponent<tk2dSpriteAnimation>()) as tk2dSpriteAnimation;
	        if (animator.GetClipByName("idle") != null) {
	            animator.PlayFromFrame("idle", 0);
	        }
	        // On the first swap for a name, the key is added and the original library is kept.
	        // Every later swap destroys the clone that the previous swap instantiated.
	        if (_destroyPreviousAnimation.ContainsKey(go.name) && _destroyPreviousAnimation[go.name]) {
	            Destroy(oldAnim);
	        } else {
	            _destroyPreviousAnimation.Add(go.name, true);
	        }
		}
	}
}
