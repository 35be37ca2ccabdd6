/*
 * Draws a vertical beam that follows the current brick: centered on its x, as tall as the camera
 * view and as wide as the brick, tinted with the BRICK_BEAM color of the current color level and
 * faded by the brick's alpha. Brick move and spawn events position it; Update hides it when there
 * is no brick, repositions it if no event did that frame, and reapplies the color. Each
 * COLOR_CHANGE advances the color level by one with a two-second fade.
 */
using UnityEngine;
using System.Collections;

public class XPosIndicator : MonoBehaviour {
	public BrickManager brickManager;
	
	private Vector3 myPos;
	private Vector3 myScale;
	private tk2dTiledSprite _tiledSprite;
	private WaterFullAnimation _waterFullAnim;
	
	private int _currentColorIndex;
	private Color _currentColor;
	private Color _targetColor;
	private bool _updated;
	private float _brickAlpha = 1;
	
	void Start() {
		myPos = transform.position;
		myScale = transform.localScale;
		
		_tiledSprite = GetComponent<tk2dTiledSprite>();
		_waterFullAnim = GetComponent<WaterFullAnimation>();
		
		_waterFullAnim.resourceName = "WATER_FULL_ITEM";
		
		_waterFullAnim.startPosY = -18;
		_waterFullAnim.length = 1.0f;
		_waterFullAnim.size = 20;
		_waterFullAnim.moveToPosY = -0.14f;
		
		// register for events
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.COLOR_CHANGE, new DelegateEventHandler(_HandleColorChange));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, new DelegateEventHandler(_HandleResetGame));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_MOVED, new DelegateEventHandler(_HandleBrickMoved));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_SPAWNED, new DelegateEventHandler(_HandleBrickMoved));

		_Reset();
	}
	
	void OnDestroy() {
		// unregister for events
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.COLOR_CHANGE, new DelegateEventHandler(_HandleColorChange));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, new DelegateEventHandler(_HandleResetGame));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_MOVED, new DelegateEventHandler(_HandleBrickMoved));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_SPAWNED, new DelegateEventHandler(_HandleBrickMoved));
		}
	}
	
	private void _Reset() {
		iTween.Stop(gameObject);
		
		// The level counter returns to 0 on RESET_GAME, the same event on which Gradient returns
		// to level 0.
		_currentColorIndex = 0;
		_currentColor = Singleton<ColorManager>.Instance.GetColorForLevel(_currentColorIndex, ColorName.BRICK_BEAM);
		
		_UpdateColor();
	}
	
	private void _HandleBrickMoved(BaseEvent evt) {
		_UpdateIndicator(evt.data as Brick);
	}
	
	private void _UpdateIndicator(Brick brick) {
		if (brick == null) {
			return;
		}
		
		_brickAlpha = brick.gameObject.GetAlpha();
		
		// The x comes from brickManager.currentBrick, while width and alpha come from the brick in
		// the event.
		myPos.x = brickManager.currentBrick.transform.position.x;
		myPos.y = Camera.main.transform.position.y;
		
		myScale.x = brick.GetRealWidth();
		// Height is the full view height, twice orthographicSize.
		myScale.y = Camera.main.orthographicSize * 2.0f;
		
		transform.position = myPos;
		transform.localScale = myScale;

		// The container gets the reciprocal of this object's scale; e.g. a width of 2 gives it an
		// x scale of 0.5.
		_waterFullAnim.containerObj.transform.localScale = new Vector3(1.0f / myScale.x, 1.0f / myScale.y, 1.0f / myScale.z);
		_waterFullAnim.UpdateClip(myScale.x, myScale.y);

		// Marks this frame as positioned so Update skips its own refresh; Update clears it again.
		_updated = true;
	}
	
	void Update() {
		if (brickManager.currentBrick == null) {
			renderer.enabled = false;
			return;
		}
		renderer.enabled = true;
		
		if (!_updated) {
			_UpdateIndicator(brickManager.currentBrick);
		}
		
		_UpdateColor();

		_updated = false;
	}
	
	private void _HandleResetGame(BaseEvent evt) {
		_Reset();
	}
	
	private void _HandleColorChange(BaseEvent evt) {
		// Counts events instead of reading the level from the event; levels past the last entry
		// clamp to the last color in ColorManager.
		_currentColorIndex++;
		_TweenToColor(Singleton<ColorManager>.Instance.GetColorForLevel(_currentColorIndex, ColorName.BRICK_BEAM));
	}
	
	private void _TweenToColor(Color color) {
		_targetColor = color;
		
		Hashtable ht = new Hashtable();
		ht.Add("time", 2.0f);
		ht.Add("from", 0);
		ht.Add("to", 1);
		// Runs on unscaled time, so the fade still advances when the time scale is 0 or changed.
		ht.Add("ignoretimescale", true);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("onupdate", "_HandleTweenUpdate");
		ht.Add("onupdatetarget", gameObject);
		ht.Add("oncomplete", "_HandleTweenComplete");
		ht.Add("oncompletetarget", gameObject);
		iTween.ValueTo(gameObject, ht);
	}

	private void _SetColor(Color color) {
		_currentColor = color;
		_UpdateColor();
	}

	private void _UpdateColor() {
		Color color = _currentColor;
		color.a = color.a * _brickAlpha;
		_tiledSprite.color = color;
	}
	
	private void _HandleTweenUpdate(float val) {
		// _SetColor stores each result in _currentColor, so every step blends from the previous
		// step's color rather than the starting one; val 1 still lands exactly on _targetColor.
		Color color = Color.Lerp(_currentColor, _targetColor, val);
		_SetColor(color);
	}
	
	private void _HandleTweenComplete() {
		// Makes _currentColor equal the target once the tween ends.
		_currentColor = _targetColor;
	}
}
