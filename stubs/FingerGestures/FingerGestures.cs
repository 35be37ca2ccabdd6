// Stand-in for the FingerGestures plug-in (no touch screen here): the host raises taps, drags and swipes, which go to OnGestureEvent and as OnTap/OnDrag/OnSwipe messages to the object under the finger.
using System.Collections.Generic;
using UnityEngine;

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public enum DistanceUnit { Pixels, Inches }

public class Gesture
{
	/// <summary>The object under the finger when the gesture began, or null.</summary>
	public GameObject Selection;
	public List<FingerGestures.Finger> Fingers = new List<FingerGestures.Finger>();
}

public class TapGesture : Gesture { }

public class DragGesture : Gesture
{
	public Vector2 DeltaMove;
	public ContinuousGesturePhase Phase;
}

public class SwipeGesture : Gesture
{
	public FingerGestures.SwipeDirection Direction;
}

/// <summary>Sits on the scene's "FingerGestures" object; while that object is inactive no gesture is raised.</summary>
public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection { None = 0, Right = 1, Left = 2, Up = 4, Down = 8, UpperLeftDiagonal = 16, UpperRightDiagonal = 32, LowerRightDiagonal = 64, LowerLeftDiagonal = 128 }

	public class Finger
	{
		public Vector2 Position;
	}

	public delegate void EventHandler(Gesture gesture);
	public static event EventHandler OnGestureEvent;

	static FingerGestures _instance;

	void Awake() { _instance = this; }

	/// <summary>Engine.Reset: the handlers of scripts destroyed without their OnDisable go too.</summary>
	internal static void Reset() { OnGestureEvent = null; }

	/// <summary>Screen dpi, or a desktop's 96 when the screen does not tell.</summary>
	static float _ScreenDpi { get { return Screen.dpi > 0 ? Screen.dpi : 96f; } }

	public static Vector2 Convert(Vector2 distance, DistanceUnit fromUnit, DistanceUnit toUnit)
	{
		return distance * (_PixelsPer(fromUnit) / _PixelsPer(toUnit));
	}

	static float _PixelsPer(DistanceUnit unit)
	{
		return unit == DistanceUnit.Inches ? _ScreenDpi : 1f;
	}

	// Host input ======================================================

	/// <summary>Host: a one-finger tap at a screen point. False when gestures are off.</summary>
	public static bool RaiseTap(Vector2 screenPosition)
	{
		return _Raise(new TapGesture(), screenPosition, screenPosition, "OnTap");
	}

	/// <summary>Host: one step of a one-finger drag: the finger moves from start by delta.</summary>
	public static bool RaiseDrag(Vector2 start, Vector2 delta, ContinuousGesturePhase phase)
	{
		return _Raise(new DragGesture { DeltaMove = delta, Phase = phase }, start, start + delta, "OnDrag");
	}

	/// <summary>Host: a swipe from a screen point in a direction.</summary>
	public static bool RaiseSwipe(Vector2 start, SwipeDirection direction)
	{
		return _Raise(new SwipeGesture { Direction = direction }, start, start, "OnSwipe");
	}

	static bool _Raise(Gesture gesture, Vector2 start, Vector2 position, string message)
	{
		if (_instance == null || !_instance.enabled || !_instance.gameObject.activeInHierarchy) return false;
		gesture.Fingers.Add(new Finger { Position = position });
		gesture.Selection = _Pick(start);
		if (OnGestureEvent != null) OnGestureEvent(gesture);
		if (gesture.Selection != null) gesture.Selection.SendMessage(message, gesture, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// <summary>The collider's object hit by a ray from the main camera through the point.</summary>
	static GameObject _Pick(Vector2 screenPosition)
	{
		Camera cam = Camera.main;
		RaycastHit hit;
		if (cam != null && Physics.Raycast(cam.ScreenPointToRay(screenPosition), out hit)) return hit.collider.gameObject;
		return null;
	}
}
