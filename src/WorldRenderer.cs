using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on a world's house: greys the house until the world is unlocked and its unlock shown, and
/// plays the unlock.
/// </summary>
public class WorldRenderer : MonoBehaviour {
	private const float _UNLOCK_TIME = 1f;

	public World world;

	public void UpdateUnlockedState() {
		Color color = world.unlocked && world.unlockShown ? Color.white : Color.gray;
		foreach (tk2dBaseSprite sprite in GetComponentsInChildren<tk2dBaseSprite>()) {
			sprite.color = color;
		}
	}

	/// <summary>
	/// Shakes the house, then marks the unlock as shown.
	/// </summary>
	public void PlayUnlockAnimation() {
		Hashtable args = new Hashtable();
		args.Add("time", _UNLOCK_TIME);
		args.Add("amount", new Vector3(.2f, .2f, 0));
		iTween.ShakePosition(gameObject, args);
		Invoke("_HandleUnlockAnimationComplete", _UNLOCK_TIME);
	}

	private void _HandleUnlockAnimationComplete() {
		world.unlockShown = true;
		UpdateUnlockedState();
	}
}
