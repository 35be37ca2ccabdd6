/*
 * Paints a background mesh with a vertical two-color gradient from ColorManager's
 * BACKGROUND_BOTTOM and BACKGROUND_TOP entries. Event handlers change shared state (the current
 * level index, the darken flag and two tween values), and each change reaches the mesh through
 * _UpdateGradient, which blends the level colors, then the lightning colors, then the optional
 * darkening before writing per-vertex colors. A tower level rise starts a two-second iTween blend
 * to the next level and announces it with COLOR_CHANGE; a dark-sky event runs a short lightning
 * flash and answers with DARK_SKY_DONE.
 */
using UnityEngine;
using System.Collections;

public class Gradient : MonoBehaviour
{
	private Color _bottomColorStart;
	private Color _bottomColorEnd;
	private Color _topColorStart;
	private Color _topColorEnd;
	private float _colorTweenValue;
	private Color _bottomColor;
	private Color _topColor;
	
	private int _currentBottomIndex;
	private bool _needDarken;
	
	/// <summary>
	/// Weight of the normal sky against the fixed lightning colors: 1 shows the normal sky, 0 shows
	/// only the lightning colors.
	/// </summary>
	private float _lightningTweenValue = 1;
	
	void Start() {
		_Reset();
		
		Camera camera = transform.parent.gameObject.GetComponentInChildren<Camera>();
		
		// The mesh is sized to twice the camera's view height and to that height times the screen
		// aspect, set on x and z; e.g. orthographicSize 5 on a 640 by 960 screen gives 20 by about
		// 13.33.
		float height = camera.orthographicSize * 4.0f;
		float width = height * Singleton<SettingsManager>.Instance.screenWidth / Singleton<SettingsManager>.Instance.screenHeight;
		transform.localScale = new Vector3(height, 1, width);
		
		// register for events
		Singleton<EventManager>.Instance.AddEventListener("TowerLevel", new DelegateEventHandler(_HandleTowerLevelChange));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, new DelegateEventHandler(_HandleTowerLevelSolidified));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, new DelegateEventHandler(_HandleResetGame));
		Singleton<EventManager>.Instance.AddEventListener(CastEffectEvent.DARK_SKY, new DelegateEventHandler(_HandleDarkSky));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_ENTER, new DelegateEventHandler(_HandleTermination));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, new DelegateEventHandler(_HandleTermination));
	}
	
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			// unregister for events
			Singleton<EventManager>.Instance.RemoveEventListener("TowerLevel", new DelegateEventHandler(_HandleTowerLevelChange));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, new DelegateEventHandler(_HandleTowerLevelSolidified));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, new DelegateEventHandler(_HandleResetGame));
			Singleton<EventManager>.Instance.RemoveEventListener(CastEffectEvent.DARK_SKY, new DelegateEventHandler(_HandleDarkSky));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.TERMINATION_STAGE_ENTER, new DelegateEventHandler(_HandleTermination));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, new DelegateEventHandler(_HandleTermination));
		}
	}
	
	private void _Reset() {
		// Stops any running level or lightning tween on this object so its update callbacks stop
		// changing the tween values.
		iTween.Stop(gameObject);

		_needDarken = false;

		_currentBottomIndex = 0;
		
		// Start and end are set to the same level 0 color, so the lerp in _UpdateGradient yields
		// that color whatever _colorTweenValue still holds.
		_bottomColor = _bottomColorStart = _bottomColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(_currentBottomIndex, ColorName.BACKGROUND_BOTTOM);
		_topColor = _topColorStart = _topColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(_currentBottomIndex, ColorName.BACKGROUND_TOP);
		
		_UpdateGradient();
	}
	
	private void _UpdateGradient() {
		// Three blends run in a fixed order: level start to end by _colorTweenValue, then
		// lightning color to that result by _lightningTweenValue, then an optional halfway blend
		// toward translucent black.
		_bottomColor = Color.Lerp(_bottomColorStart, _bottomColorEnd, _colorTweenValue);
		_topColor = Color.Lerp(_topColorStart, _topColorEnd, _colorTweenValue);
		
		_bottomColor = Color.Lerp(ColorUtil.fromHex(0x7FECEB), _bottomColor, _lightningTweenValue);
		_topColor = Color.Lerp(ColorUtil.fromHex(0x0B1125), _topColor, _lightningTweenValue);
		
		if (_needDarken) {
			Color darken = Color.black;
			darken.a = 0.4f;
			
			// Halfway toward black with alpha 0.4; e.g. a red channel of 0.8 becomes 0.4 and an
			// alpha of 1 becomes 0.7.
			_bottomColor = Color.Lerp(darken, _bottomColor, 0.5f);
			_topColor = Color.Lerp(darken, _topColor, 0.5f);
		}
		
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector2[] uv = mesh.uv;

		Color[] colors = new Color[uv.Length];
		for (int i = 0; i < uv.Length; i++) {
			// Each vertex takes its color from its u coordinate: u 0 gets the top color, u 1 the
			// bottom color, values between a linear mix.
			colors[i] = Color.Lerp(_topColor, _bottomColor, uv[i].x);
		}
		mesh.colors = colors;
	}
	
	private void _HandleResetGame(BaseEvent evt) {
		_Reset();
	}

	private void _HandleTowerLevelChange(BaseEvent evt) {
		// Only sets the flag; the redraw comes from the level tween in _SetBottomIndex, so if the
		// level did not rise the darkening waits for the next redraw.
		_needDarken = true;

		_SetBottomIndex(Singleton<VarManager>.Instance.GetVar<int>("TowerLevel"));
	}
	
	private void _HandleTermination(BaseEvent evt) {
		_needDarken = true;
		_UpdateGradient();
	}
	
	private void _SetBottomIndex(int bottomIndex) {
		// Only a rise is handled, and by one step per call whatever the gap: with the index at 0
		// and TowerLevel 3, the blend runs from level 0 to level 1 colors and the index becomes 1.
		// Lower values are ignored until _Reset.
		if (bottomIndex > _currentBottomIndex) {
			
			_bottomColorStart = Singleton<ColorManager>.Instance.GetColorForLevel(_currentBottomIndex, ColorName.BACKGROUND_BOTTOM);
			_bottomColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(_currentBottomIndex+1, ColorName.BACKGROUND_BOTTOM);
			_topColorStart = Singleton<ColorManager>.Instance.GetColorForLevel(_currentBottomIndex, ColorName.BACKGROUND_TOP);
			_topColorEnd = Singleton<ColorManager>.Instance.GetColorForLevel(_currentBottomIndex+1, ColorName.BACKGROUND_TOP);
			
			// Alpha is forced to 1 on the tween endpoints, so level colors with lower alpha show
			// opaque during and after a rise.
			_bottomColorStart.a = 1.0f;
			_bottomColorEnd.a = 1.0f;
			_topColorStart.a = 1.0f;
			_topColorEnd.a = 1.0f;
			
			_currentBottomIndex++;
			
			// The tween drives _colorTweenValue from 0 to 1 over two seconds through
			// _HandleColorUpdate, which redraws on every step.
			_colorTweenValue = 0;
			
			Hashtable ht = new Hashtable();
			ht.Add("time", 2.0f);
			ht.Add("from", 0);
			ht.Add("to", 1);
			ht.Add("easetype", iTween.EaseType.linear);
			ht.Add("onupdate", "_HandleColorUpdate");
			ht.Add("onupdatetarget", gameObject);
			iTween.ValueTo(gameObject, ht);
			
			// Dispatched once per one-step rise with the new index; XPosIndicator advances its own
			// color level once for each of these events.
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.COLOR_CHANGE, _currentBottomIndex));
		}
	}

	private void _HandleColorUpdate(float val) {
		_colorTweenValue = val;
		_UpdateGradient();
	}

	private void _HandleDarkSky(BaseEvent evt) {
		// First half of the flash: _lightningTweenValue falls from 1 to 0 in 0.15 seconds, turning
		// the sky fully into the lightning colors.
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.15f);
		ht.Add("from", 1);
		ht.Add("to", 0);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("onupdate", "_HandleLightningUpdate");
		ht.Add("onupdatetarget", gameObject);
		ht.Add("oncomplete", "_LightningInComplete");
		ht.Add("oncompletetarget", gameObject);
		iTween.ValueTo(gameObject, ht);
	}
	
	private void _LightningInComplete() {
		// Second half waits half a second, then returns the value from 0 to 1 over half a second;
		// its completion sends DARK_SKY_DONE.
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.5f);
		ht.Add("delay", 0.5f);
		ht.Add("from", 0);
		ht.Add("to", 1);
		ht.Add("easetype", iTween.EaseType.linear);
		ht.Add("onupdate", "_HandleLightningUpdate");
		ht.Add("onupdatetarget", gameObject);
		ht.Add("oncomplete", "_LightningOutComplete");
		ht.Add("oncompletetarget", gameObject);
		iTween.ValueTo(gameObject, ht);
	}
	
	private void _LightningOutComplete() {
		Singleton<EventManager>.Instance.DispatchEvent(new CastEffectEvent(CastEffectEvent.DARK_SKY_DONE, null));
	}
	
	private void _HandleLightningUpdate(float val) {
		_lightningTweenValue = val;
		_UpdateGradient();
	}
	
	private void _HandleTowerLevelSolidified(BaseEvent evt) {
		// Clears darkening but redraws only after half a second, through Invoke by method name.
		_needDarken = false;
		Invoke("_UpdateGradient", 0.5f);
	}

	/// <summary>
	/// Top color the latest level blend ends on, or the level 0 top color after _Reset.
	/// </summary>
	public Color topColorEnd
	{
		get { return _topColorEnd; }
	}
}
