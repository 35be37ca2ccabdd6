// Stand-in for NGUI's helpers (NGUITools, NGUIMath): children made from prefabs, the camera for a layer, UI sounds and widget bounds.
using UnityEngine;

public static class NGUITools
{
	/// <summary>An instance of the prefab under parent, at its origin, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>The first UI camera, then the main camera, then any camera, that draws the layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (UICamera ui in UICamera.list)
		{
			Camera c = ui.GetComponent<Camera>();
			if (c != null && (c.cullingMask & mask) != 0) return c;
		}
		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & mask) != 0) return cam;
		foreach (Camera c in Object.FindObjectsOfType<Camera>())
			if (c.enabled && c.gameObject.activeInHierarchy && (c.cullingMask & mask) != 0) return c;
		return null;
	}

	/// <summary>Plays a UI sound through an AudioSource on the scene's listener (added to a camera if there is none).</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null || volume <= 0.01f) return null;
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		if (listener == null)
		{
			Camera cam = Camera.main != null ? Camera.main : Object.FindObjectOfType<Camera>();
			if (cam == null) return null;
			listener = cam.gameObject.AddComponent<AudioListener>();
		}
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}
}

public static class NGUIMath
{
	/// <summary>Bounds of the active widgets under content, in relativeTo's local space (empty bounds at the origin if none).</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		bool isSet = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			foreach (Vector3 corner in w.localCorners)
			{
				Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
				if (isSet) b.Encapsulate(p);
				else { b = new Bounds(p, Vector3.zero); isSet = true; }
			}
		}
		return b;
	}
}
