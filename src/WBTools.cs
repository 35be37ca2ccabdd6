/*
 * Static helpers for searching and changing Unity GameObject hierarchies. Searches go down by name
 * through Transform children or up through parents. The recursive collectors build on
 * GetChildGameObjects, and AddFontChanger uses them to give every UILabel in a subtree a
 * UIFontChanger.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Linq.Expressions;

public class WBTools
{
	public static T FindInChildrenByName<T>(GameObject parent, string name) where T : Component
	{
		// Transform.Find matches a direct child or a slash-separated path below it; a found child
		// without a T still returns null.
		Transform child = parent.transform.Find(name);
		if (child != null)
		{
			return child.gameObject.GetComponent<T>();
		}
		return null;
	}
	
	public static GameObject FindChildByName(GameObject parent, string name)
	{
		Transform child = parent.transform.Find(name);
		if (child != null)
		{
			return child.gameObject;
		}
		return null;
	}

	public static GameObject FindParentByName(GameObject child, string name)
	{
		Transform parent = child.transform.parent;
		if (parent == null || parent.gameObject == null)
		{
			return null;
		}
        // Logs every ancestor it visits, not just the match.
        Debug.Log("parent.gameObject.name " + parent.gameObject.name);
		if (parent.gameObject.name == name)
		{
			return parent.gameObject;
		}
		return WBTools.FindParentByName(parent.gameObject, name);
	}
	
	public static GameObject[] GetChildGameObjects(GameObject parent, string name)
	{
		List<GameObject> childObjList = new List<GameObject>();
		if (parent != null)
		{
			foreach (Transform child in parent.transform)
			{
				// A null or empty name matches every direct child; grandchildren are never
				// included.
				if (string.IsNullOrEmpty(name) || name == child.gameObject.name)
				{
					childObjList.Add(child.gameObject);
				}
			}
		}
		return childObjList.ToArray();
	}

	public static GameObject[] GetChildGameObjects(GameObject parent)
	{
		return GetChildGameObjects(parent, string.Empty);
	}

	public static T CreateMonoBehaviourObject<T>() where T : Component
	{
		GameObject obj = new GameObject();
		obj.name = typeof(T).ToString();
		return obj.AddComponent<T>();
	}
	
	public static T FindComponentInParent<T>(GameObject child, bool includeChild = false) where T : Component
	{
		if (child != null && (includeChild || child.transform.parent != null))
		{
			// includeChild only affects this first step: the recursive call passes false, so the
			// walk then moves strictly upward and ends with null at the root.
			GameObject go = includeChild ? child : child.transform.parent.gameObject;
			T component = go.GetComponent<T>();
			if (component == null)
			{
				return FindComponentInParent<T>(go);	// recursive
			}
			return component;
		}
		return null;
	}

	public static List<T> GetComponentsInChildrenRecursively<T>(GameObject parent) where T : Component
	{
		List<T> components = new List<T>();
		GameObject[] childObjects = GetChildGameObjects(parent);
		// Depth-first: each child's own components come before its descendants', and the parent's
		// own components are left out.
		foreach (GameObject childObject in childObjects)
		{
			components.AddRange(childObject.GetComponents<T>());
			components.AddRange(GetComponentsInChildrenRecursively<T>(childObject));
		}
		return components;
	}

	public static void SetLayerRecursively(GameObject go, int layer)
	{
		go.layer = layer;
		for (int i = 0; i < go.transform.childCount; ++i)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			SetLayerRecursively(child, layer);
		}
	}

	public static void AddFontChanger(GameObject go)
	{
		List<UILabel> labels = GetComponentsInChildrenRecursively<UILabel>(go);
		labels.AddRange(go.GetComponents<UILabel>());

		foreach (UILabel label in labels)
		{
			// Several labels on one GameObject get a single UIFontChanger because of this check.
			if (label.gameObject.GetComponent<UIFontChanger>() == null)
			{
				label.gameObject.AddComponent<UIFontChanger>();
			}
		}
	}
}
