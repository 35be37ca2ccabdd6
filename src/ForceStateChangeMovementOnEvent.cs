using UnityEngine;

/// <summary>
/// A simple script for changing the position of a GameObject (and all its children) on a particular event. To use this
/// script, you must add it to the GameObject you want to have its position changed and set the Label property to the
/// same label you would use in StateChangeMovement. This script is simply a wrapper for StateChangeMovement.
/// </summary>
public class ForceStateChangeMovementOnEvent : MonoBehaviour
{
    public EventPicker eventName;
	public string label;
	public bool instant;

	void Start()
	{
		// Listen for the specified event.
        Singleton<EventManager>.Instance.AddEventListener(eventName.selected, new DelegateEventHandler(_HandleEvent));
    }

	private void OnDestroy()
	{
        if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(eventName.selected, new DelegateEventHandler(_HandleEvent));
    }

	private void _HandleEvent(BaseEvent evt)
	{
		// Call StateChangeMovement.MoveExternal() to change the object's position according to the coordinates in its
        // GUILocation component, which are used by StateChangeMovement.
        StateChangeMovement.MoveExternal(gameObject, label, instant);
	}
}
