using UnityEngine;
using System.Collections;

/// <summary>
/// One labelled position of its object ("Show", "Hide" ...): the object tweens there when the game
/// enters one of the given states, or when MoveExternal asks for the label. An object holds one of
/// these per label.
/// </summary>
public class StateChangeMovement : MonoBehaviour
{
	public delegate void StateChangeMovementHandler(StateChangeMovement stateChangeMovement);

	public event StateChangeMovementHandler movementComplete;

	public string label;
	public string[] states = new string[0];
	public Vector3 position;
	public float time = 0.5f;
	public float delay = 0f;
	public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;

	/// <summary>
	/// Moves every StateChangeMovement of the object that has the label.
	/// </summary>
	public static void MoveExternal(GameObject go, string label, bool instant)
	{
		foreach (StateChangeMovement movement in go.GetComponents<StateChangeMovement>())
		{
			if (movement.label == label)
			{
				movement.Move(instant);
			}
		}
	}

	private void Start()
	{
		Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);
	}

	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChange);
		}
	}

	/// <summary>
	/// The tween ignores time scale, so menus move while the game is paused. Its completion is sent
	/// to every script of the object, so it names the movement it belongs to.
	/// </summary>
	public void Move(bool instant)
	{
		iTween.Stop(gameObject);
		if (instant)
		{
			transform.localPosition = position;
			_HandleMoveComplete(this);
			return;
		}

		Hashtable args = new Hashtable();
		args.Add("position", position);
		args.Add("islocal", true);
		args.Add("time", time);
		args.Add("delay", delay);
		args.Add("easetype", easeType);
		args.Add("ignoretimescale", true);
		args.Add("oncomplete", "_HandleMoveComplete");
		args.Add("oncompleteparams", this);
		iTween.MoveTo(gameObject, args);
	}

	private void _HandleStateChange(BaseEvent evt)
	{
		if (System.Array.IndexOf(states, ((StateEvent) evt).stateName) >= 0)
		{
			Move(false);
		}
	}

	private void _HandleMoveComplete(StateChangeMovement movement)
	{
		if (movement == this && movementComplete != null)
		{
			movementComplete(this);
		}
	}
}
