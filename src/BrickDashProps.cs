/*
 * Dash item. Using it sets the brick drop speed to 50, enlarges the current brick and each new
 * one, and keeps the effect going through event listeners until the height var passes 50 or the
 * game ends. UseTool registers five listeners, and _StopProps restores the brick speed and removes
 * them, so each handler runs only between those two calls.
 */
using UnityEngine;

public class BrickDashProps : Props {
	const float limitHeight = 50;
	const float _dashSpeed = 50.0f;
	
	void Start() {
		_varName="ItemBeginDash";
	}
	public override void UseTool ()
	{
		base.UseTool ();

		// Each registration here must match a removal in _StopProps, or a leftover handler keeps
		// forcing the dash speed after the item ends.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
		Singleton<EventManager>.Instance.AddEventListener("Height", _HandleHeightChanged);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		Singleton<VarManager>.Instance.SetVar<float>("BrickDropSpeed", _dashSpeed);


		Singleton<BrickManager>.Instance.currentBrick.Enlarge();

	}

	/// <summary>
	/// Resets the current brick's speed first, then removes the listeners only when an EventManager
	/// instance exists.
	/// </summary>
	void _StopProps() {
		Singleton<BrickManager>.Instance.UpdateCurBrickSpeed();
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
			Singleton<EventManager>.Instance.RemoveEventListener("Height", _HandleHeightChanged);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, _HandleBrickSpawned);
		}
	}
	
	void _HandleBrickPlaced(BaseEvent evt) {
		Brick brick = evt.data as Brick;
		if (brick == null) {
			return;
		}
		// A placed brick is put into the STABILIZE state, and the dash speed is set again for the
		// next falling brick.
		brick.ChangeState("STABILIZE", new StabilizeBrickStateData(3, 0));
		Singleton<VarManager>.Instance.SetVar<float>("BrickDropSpeed", _dashSpeed);
	}
	
	void _HandleHeightChanged(BaseEvent evt) {
		float height  = Singleton<VarManager>.Instance.GetVar<float>("Height");
		if (height > limitHeight) {
			_StopProps();
		}
	}
	
	void _HandleCheckpointEnd(BaseEvent evt) {
		Singleton<VarManager>.Instance.SetVar<float>("BrickDropSpeed", _dashSpeed);
	}
	
	void _HandleEndGame(BaseEvent evt) {
		_StopProps();
	}

	void _HandleBrickSpawned(BaseEvent evt) {
		Brick brick = evt.data as Brick;
		brick.Enlarge();
	}
}
