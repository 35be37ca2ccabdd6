using UnityEngine;

public class CharacterStaff : MonoBehaviour {
	private GameObject _staffObject;
	/// <summary>
	/// The first swap must not destroy the library the staff object came with, so this
	/// stays false until after it.
	/// </summary>
	private bool _destroyPreviousAnimation;
	
	// Use this for initialization
	private void Start () {
		_staffObject = WBTools.FindChildByName(gameObject, "Staff");
		
		EventManager.Instance.AddEventListener("SelectedStaff", _HandleStaffChange);
		
		_HandleStaffChange(null);
    }
	
	private void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener("SelectedStaff", _HandleStaffChange);
		}
	}
	
	private void _HandleStaffChange(BaseEvent e) {
        Staff staff = StaffManager.Instance.selectedStaff;
		if (staff == null) {
			return;    
		}
		
		tk2dSpriteAnimator animator = _staffObject.GetComponent<tk2dSpriteAnimator>();
		GameObject spriteAnimationObject = ResourceManager.Instance.GetByName(staff.varName + "_ANIMATION");
        // The current library's object is captured before it is replaced, so it can be destroyed
        // afterwards.
        GameObject go = animator.Library.gameObject;
        // A copy of the library is instantiated, so the shared resource itself is never destroyed
        // later.
        animator.Library = Instantiate(spriteAnimationObject.GetComponent<tk2dSpriteAnimation>()) as tk2dSpriteAnimation;

		if (animator.GetClipByName("idle") != null) {
			animator.PlayFromFrame("idle", 0);
		}
		
		if (_destroyPreviousAnimation) {
			Destroy(go);
		}
		_destroyPreviousAnimation = true;
	}
}
