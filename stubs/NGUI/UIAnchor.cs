// Stand-in for NGUI's UIAnchor: places its object at a side of its UI camera's screen.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Camera uiCamera;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;

	void Update()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		if (uiCamera == null) return;
		Rect rect = uiCamera.pixelRect;
		Vector3 v = new Vector3(rect.center.x, rect.center.y, uiCamera.WorldToScreenPoint(transform.position).z);
		if (side == Side.Right || side == Side.TopRight || side == Side.BottomRight) v.x = rect.xMax;
		else if (side == Side.Left || side == Side.TopLeft || side == Side.BottomLeft) v.x = rect.xMin;
		if (side == Side.Top || side == Side.TopRight || side == Side.TopLeft) v.y = rect.yMax;
		else if (side == Side.Bottom || side == Side.BottomRight || side == Side.BottomLeft) v.y = rect.yMin;
		// The point gets no offset in this stub, unlike NGUI's UIAnchor, which adds its
		// relativeOffset and pixelOffset.
		transform.position = uiCamera.ScreenToWorldPoint(v);
		if (runOnlyOnce) enabled = false;
	}
}
