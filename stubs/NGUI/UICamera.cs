// Stand-in for NGUI's UICamera (no touch screen here): the host clicks an object as NGUI's touch does, sending OnPress and OnClick to its scripts.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The UI cameras in the scene, the first found first.</summary>
	public static List<UICamera> list = new List<UICamera>();
	public static GameObject hoveredObject;

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static bool IsHighlighted(GameObject go)
	{
		return hoveredObject != null && hoveredObject == go;
	}

	/// <summary>Host: a touch on the object. An inactive object, a disabled collider or a disabled button takes no touch (false); otherwise it gets OnPress(true), OnPress(false) and OnClick.</summary>
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		if (go.collider != null && !go.collider.enabled) return false;
		foreach (UIButton button in go.GetComponents<UIButton>()) if (!button.isEnabled) return false;
		foreach (UIImageButton button in go.GetComponents<UIImageButton>()) if (!button.isEnabled) return false;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// <summary>Whether a button takes touches: enabled, and its collider (if it has one) enabled.</summary>
	internal static bool Clickable(Behaviour button)
	{
		Collider col = button.collider;
		return button.enabled && (col == null || col.enabled);
	}
}
