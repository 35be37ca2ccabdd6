using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stacks its active children top to bottom in name order, each one placed right below the widget
/// bounds of the one before, on the frame after repositionNow is set; onReposition follows.
/// </summary>
public class UIRelativeTable : MonoBehaviour
{
	public delegate void OnReposition();

	public OnReposition onReposition;
	public bool repositionNow = false;
	public float padding = 0f;

	private void LateUpdate()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				children.Add(child);
			}
		}
		children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		float top = 0f;
		foreach (Transform child in children)
		{
			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, child);
			Vector3 position = child.localPosition;
			position.y += top - bounds.max.y;
			child.localPosition = position;
			top -= bounds.size.y + padding;
		}

		if (onReposition != null)
		{
			onReposition();
		}
	}
}
