// Stand-in for NGUI's panels and lists (UIPanel, UIScrollView, UIScrollBar, UIDragScrollView, UIGrid; nothing is drawn or dragged here).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Offset of the clipping region, moved as the panel scrolls.</summary>
	public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour
{
	public UIScrollBar verticalScrollBar;
}

public class UIScrollBar : MonoBehaviour
{
	float mValue;

	/// <summary>Scroll position, 0 to 1.</summary>
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

/// <summary>Forwards drags on its object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

/// <summary>Lays out its active children in cells when it starts.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start() { Reposition(); }

	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, depth) : new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}
