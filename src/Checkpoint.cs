/*
 * Draws a row of diamond sprites as a checkpoint line across the screen and moves it to each new
 * checkpoint height, driven by event listeners added in Start and removed in OnDestroy. On a
 * checkpoint change the diamonds first jump off to the left. After a delay they are lined up again
 * and the line tweens into place, while a level message panel moves in and sun rays may fade in.
 * Colours come from ColorManager per tower level, and dark clouds blend them toward a fixed dark
 * colour through lightningTweenValue. Reset and game over return the line to its start height and
 * discard the panel and rays.
 */
using UnityEngine;
using System.Collections;

public class Checkpoint : MonoBehaviour
{

	private const float
		_DIAMONDS_SPACING = 1.2f,
		_START_HEIGHT = -2f,
		_START_OFFSET_Y = 20f,
		_DIAMOND_MOVE_DELAY_INCREASE = 0.08f,
		_ALPHA_VALUE = 1f;
		
	private const int
		_TOWER_LEVEL_WITH_SUNRAYS = 3;

	private const uint
		_DARK_COLOR_HEX_DIAMONDS = 0x9AF6FA;

	[HideInInspector]
	public int checkpointCount;

	/// <summary>
	/// Replaced in Start by a count derived from screen width; the list then holds one more sprite
	/// than this value.
	/// </summary>
	private int _diamondsAmount = 19;
	private ArrayList _diamonds;
	private CheckpointHeartAnimator _heartAnimator;
	/// <summary>
	/// Blend weight for _UpdateColor: 1 shows the level colour, 0 the dark diamond colour.
	/// </summary>
	private float _lightningTweenValue = 1f;
	/// <summary>
	/// Cleared only while a revive replays a checkpoint change, so no level message appears then.
	/// </summary>
	private bool _showLevelMessages = true;
	
	/// <summary>
	/// _lastTargetColor keeps the level colour to restore after a revive, since reset puts
	/// _targetColor back to level 0.
	/// </summary>
	private Color
		_currentColor,
		_targetColor,
		_lastTargetColor;

	private DriftingMessagePanel _messagePanel;
	private GameObject _sunRays;
	private Camera _mainCamera;

	/// <summary>
	/// Setting this repaints every diamond at once, which lets iTween value tweens drive the
	/// lightning flash through it.
	/// </summary>
	public float lightningTweenValue
	{
		get { return _lightningTweenValue; }
		set
		{
			_lightningTweenValue = value;
			_UpdateColor();
		}
	}

	/// <summary>
	/// Listeners are removed only when Singleton&lt;EventManager&gt;.exists reports an instance, so
	/// Instance is not touched after it has gone.
	/// </summary>
	private void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener("CheckpointHeight",
				_HandleCheckpointChanged);
			Singleton<EventManager>.Instance.RemoveEventListener(CastEffectEvent.DARK_CLOUDS,
				_HandleDarkClouds);
			Singleton<EventManager>.Instance.RemoveEventListener("UpgradableHealth",
				_HandleUpgradableHealth);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_MSG_MOVE_OUT,
				_HandleCheckpointMsgMoveOut);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME,
				_HandleResetGame);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER,
				_HandleGameOver);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.COLOR_CHANGE,
				_HandleBackgroundColorChange);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.REVIVE_COMPLETE,
				_HandleReviveComplete);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.ENTER_BRICK_LIMIT_LEVEL,
				_HandleEnterBrickLimitLevel);
		}

		if (_messagePanel != null)
		{
			Destroy(_messagePanel.gameObject);
		}
		
		if (_sunRays != null)
		{
			Destroy(_sunRays);
		}
	}

	private void Start()
	{
		// The camera is found by name, and the diamond count and positions below depend on it.
		_mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Singleton<EventManager>.Instance.AddEventListener("CheckpointHeight",
			_HandleCheckpointChanged);
		Singleton<EventManager>.Instance.AddEventListener(CastEffectEvent.DARK_CLOUDS,
			_HandleDarkClouds);
		Singleton<EventManager>.Instance.AddEventListener("UpgradableHealth",
			_HandleUpgradableHealth);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_MSG_MOVE_OUT,
			_HandleCheckpointMsgMoveOut);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME,
			_HandleResetGame);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER,
			_HandleGameOver);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.COLOR_CHANGE,
			_HandleBackgroundColorChange);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.REVIVE_COMPLETE,
			_HandleReviveComplete);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.ENTER_BRICK_LIMIT_LEVEL,
			_HandleEnterBrickLimitLevel);
		
		_diamonds = new ArrayList();
		tk2dBaseSprite diamond = Singleton<ResourceManager>.Instance.InstantiateByName("CHECKPOINT_DIAMOND",
			transform.position, gameObject).GetComponent<tk2dSprite>();
		// The bounds size is converted as if it were a point, and half the screen width is
		// subtracted, giving the sprite width in pixels from screen centre. For example, a 1080
		// wide screen and a width of 60 give 1080/60 = 18, plus 1 is 19 loop passes, so 20
		// diamonds with the first one.
		var diamWidth = _mainCamera.WorldToScreenPoint(diamond.GetBounds().size).x - Screen.width / 2f;
		_diamondsAmount = Mathf.RoundToInt(Screen.width / diamWidth) + 1;
		_diamonds.Add(diamond);

		for (var i = 0; i < _diamondsAmount; i++)
		{
			tk2dBaseSprite d = Singleton<ResourceManager>.Instance.InstantiateByName("CHECKPOINT_DIAMOND",
				transform.position, gameObject).GetComponent<tk2dSprite>();
			_diamonds.Add(d);
		}

		// The heart is attached to the first diamond and exists only once UpgradableHealth is
		// above zero.
		_CreateHeart();

		_targetColor = Singleton<ColorManager>.Instance.GetColorForLevel(0, "CHECKPOINT");
		_currentColor = _targetColor;

		// Starts from the reset state, so the line sits at its start height with level 0 colours.
		_HandleResetGame(null);
	}

	/// <summary>
	/// The null check means repeated UpgradableHealth events create at most one heart.
	/// </summary>
	private void _CreateHeart()
	{
		if (Singleton<VarManager>.Instance.GetVar<int>("UpgradableHealth") > 0 &&
			_heartAnimator == null)
		{
			_heartAnimator = Singleton<ResourceManager>.Instance.InstantiateByName("CHECKPOINT_HEART",
				transform.position, ((tk2dSprite)_diamonds[0]).gameObject).GetComponent<CheckpointHeartAnimator>();
		}
	}

	private void _ResetDiamondPositions()
	{
		Vector3 basicPos = transform.position;

		// The screen origin seen through the main camera gives the world x of the left edge.
		// Diamonds start 0.6 in from it and step by 1.2, all at the line's own y. For example, an
		// edge at -5 gives -4.4, -3.2, -2.0 and so on.
		Vector3 screenBasicPos = _mainCamera.ScreenToWorldPoint(Vector3.zero);
		float posX = screenBasicPos.x + .6f;
		foreach (tk2dSprite d in _diamonds)
		{
			basicPos.x = posX;
			d.gameObject.transform.position = basicPos;
			
			posX += _DIAMONDS_SPACING;
		}

		// The heart follows the first diamond.
		if (_heartAnimator != null)
		{
			Vector3 heartPos = ((tk2dSprite)_diamonds[0]).gameObject.transform.position;
			_heartAnimator.transform.position = heartPos;
		}
		
	}

	private void _HandleUpgradableHealth(BaseEvent evt)
	{
		_CreateHeart();
	}

	private void _HandleStartGame(BaseEvent evt)
	{
		checkpointCount = 0;

		if (Singleton<TutorialsManager>.Instance.hasActiveTutorial == false ||
			Singleton<TutorialsManager>.Instance.currentTutorial.checkpointsEnabled == true)
		{
			Vector3 pos = transform.position;
			pos.y = Singleton<VarManager>.Instance.GetVar<float>("CheckpointHeight");
			transform.position = pos;
		}

	}

	/// <summary>
	/// Also run by Start and by game over. Colours return to level 0 at full alpha. Running tweens
	/// on the line and the diamonds are stopped so they can no longer move them, and the line drops
	/// to its start height.
	/// </summary>
	private void _HandleResetGame(BaseEvent evt)
	{
		if (_lastTargetColor != _targetColor)
		{
			_lastTargetColor = Singleton<ColorManager>.Instance.GetColorForLevel(0, "CHECKPOINT");
		}
		_targetColor = Singleton<ColorManager>.Instance.GetColorForLevel(0, "CHECKPOINT");
		_currentColor = _targetColor;
		_currentColor.a = _ALPHA_VALUE;

		iTween.Stop(gameObject);

		Vector3 pos = transform.position;
		pos.y = _START_HEIGHT;
		transform.position = pos;

		foreach (tk2dSprite d in _diamonds)
		{
			iTween.Stop(d.gameObject);
			d.color = _currentColor;
		}

		_ResetDiamondPositions();
		
		if (_messagePanel != null)
		{
			Destroy(_messagePanel.gameObject);
			_messagePanel = null;
		}

		if (_sunRays != null)
		{
			Destroy(_sunRays);
		}
	}

	private void _HandleGameOver(BaseEvent evt)
	{
		_HandleResetGame(null);
	}

	/// <summary>
	/// Replays the last checkpoint move with the colour saved before death and with level messages
	/// suppressed. The flag can be restored right after because _HandleCheckpointChanged runs
	/// synchronously.
	/// </summary>
	private void _HandleReviveComplete(BaseEvent evt)
	{
		_showLevelMessages = false;
		_targetColor = _lastTargetColor;
		_HandleCheckpointChanged(null);
		_showLevelMessages = true;
	}

	/// <summary>
	/// Raises the line to three quarters of the screen height as seen by the Checkpoint Camera. For
	/// example, a 1920 pixel high screen gives pixel y 1440, converted to world space.
	/// </summary>
	private void _HandleEnterBrickLimitLevel(BaseEvent evt)
	{
		Camera cam = GameObject.Find("Checkpoint Camera").GetComponent<Camera>();
		Vector3 raiseToVector = new Vector3(0, Screen.height * 3f / 4f);
		Vector3 raiseToVectorInWorldSpace = cam.ScreenToWorldPoint(raiseToVector); 
		_MoveCheckpointLine(raiseToVectorInWorldSpace.y);
	}

	public void HideCheckpoint()
	{
		_MoveDown();
	}

	/// <summary>
	/// Each diamond sinks 50 units over 2 s. Its delay grows by 0.08 s per step away from the
	/// middle index, so the line breaks from its centre outward. With 19 the middle is index 9, and
	/// index 0 waits 0.72 s. Every tween frame fades that diamond.
	/// </summary>
	private void _MoveDown()
	{
		Hashtable hash;
		for (var i = 0; i < _diamonds.Count; i++)
		{
			tk2dSprite d = _diamonds[i] as tk2dSprite;
			var delay = Mathf.Abs(i - Mathf.Floor(_diamondsAmount * .5f)) * _DIAMOND_MOVE_DELAY_INCREASE;
			Vector3 pos = d.transform.position;
			pos.y -= 50f;

			hash = new Hashtable();
			hash.Add("time", 2f);
			hash.Add("delay", delay);
			hash.Add("position", pos);
			hash.Add("easetype", iTween.EaseType.linear);
			hash.Add("onupdate", "_DecreaseLineAlpha");
			hash.Add("onupdatetarget", gameObject);
			hash.Add("onupdateparams", d);
		
			iTween.MoveTo(d.gameObject, hash);
		}
	}

	/// <summary>
	/// Lowers alpha by 0.02 per call and leaves it unchanged once the next step would reach zero or
	/// below.
	/// </summary>
	private void _DecreaseLineAlpha(UnityEngine.Object diam)
	{
		tk2dSprite d = diam as tk2dSprite;
		var val = d.color.a - 0.02f;
		if (val > 0)
		{
			d.color = new Color(d.color.r, d.color.g, d.color.b, val);
		}
	}

	/// <summary>
	/// Acts only while a game is being played; it then moves the line to the stored
	/// CheckpointHeight and shows the message and rays.
	/// </summary>
	private void _HandleCheckpointChanged(BaseEvent evt)
	{
		if (NETools.IsPlayingGame())
		{
			_MoveCheckpointLine(Singleton<VarManager>.Instance.GetVar<float>("CheckpointHeight"));
			_ShowCheckpointEffect();
		}
	}

	/// <summary>
	/// Counts each move. The line waits 2 s and then takes 2 s to reach targetY. Meanwhile each
	/// diamond jumps 50 units left at once after i times 0.08 s, so they vanish one by one starting
	/// from the leftmost. _HandleMovementStart brings them back when the line starts moving.
	/// </summary>
	private void _MoveCheckpointLine(float targetY)
	{
		Vector3 pos = transform.position;
		pos.y = targetY;

		checkpointCount++;

		// move checkpoints
		iTween.Stop(gameObject);

		Hashtable hash = new Hashtable();
		hash.Add("time", 2);
		hash.Add("delay", 2);
		hash.Add("position", pos);
		hash.Add("ignoretimescale", false);
		hash.Add("onstart", "_HandleMovementStart");
		hash.Add("onstarttarget", gameObject);

		iTween.MoveTo(gameObject, hash);

		for (var i = 0; i < _diamonds.Count; i++)
		{
			tk2dSprite d = _diamonds[i] as tk2dSprite;
			var delay = i * _DIAMOND_MOVE_DELAY_INCREASE;
			Vector3 dPos = d.transform.position;
			dPos.x += -50f;

			hash = new Hashtable();
			hash.Add("time", 0);
			hash.Add("delay", delay);
			hash.Add("position", dPos);
			hash.Add("ignoretimescale", false);

			iTween.MoveTo(d.gameObject, hash);
		}

		if (_heartAnimator != null)
		{
			_heartAnimator.WaitToMove();
		}
	}

	/// <summary>
	/// Sun rays toggle across checkpoints. Without rays they appear only at tower level 3. When
	/// rays are present, the next checkpoint fades them out and drops the reference.
	/// </summary>
	private void _ShowCheckpointEffect()
	{
		if (_messagePanel == null)
		{
			_ShowLevelMessage();
		}
		if (_sunRays == null)
		{
			if (Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") == _TOWER_LEVEL_WITH_SUNRAYS)
			{
				_ShowSunRays();
			}
		}
		else
		{
			_sunRays.GetComponent<SunRays>().FadeOut();
			_sunRays = null;
		}
	}

	private void _HandleMovementStart()
	{
		Vector3 pos = transform.position;
		pos.y = Singleton<VarManager>.Instance.GetVar<float>("CheckpointHeight") + _START_OFFSET_Y;
		transform.position = pos;

		_ResetDiamondPositions();

		_currentColor = _targetColor;
		_currentColor.a = _ALPHA_VALUE;

		foreach (tk2dSprite d in _diamonds)
		{
			d.color = _currentColor;
		}
	}

	/// <summary>
	/// Lerps from the dark colour at 0 to _currentColor at 1, with 0.5 giving the midpoint. It
	/// overwrites any alpha left by _DecreaseLineAlpha.
	/// </summary>
	protected void _UpdateColor()
	{
		var col = Color.Lerp(ColorUtil.fromHex(_DARK_COLOR_HEX_DIAMONDS), _currentColor, _lightningTweenValue);
		foreach (tk2dSprite d in _diamonds)
		{
			d.color = col;
		}
	}

	/// <summary>
	/// evt.data must be the tower level as an int. Only the target changes here; it is applied at
	/// the next movement start.
	/// </summary>
	private void _HandleBackgroundColorChange(BaseEvent evt)
	{
        int towerLevel = (int)evt.data;
        _targetColor = Singleton<ColorManager>.Instance.GetColorForLevel(towerLevel, "CHECKPOINT");
        _lastTargetColor = _targetColor;
	}

	/// <summary>
	/// Shows nothing at level 0 or during a revive. Levels up to 10 use a localized number word and
	/// higher ones use digits. For the bonus, an addition of 1.5 and an increment of 0.25 at level
	/// 3 give 1.5 + 0.5 - 1 = 1, shown as +100%.
	/// </summary>
	private void _ShowLevelMessage()
	{
		var lvl = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel");
		if (_showLevelMessages && lvl > 0)
		{
			GameObject parent = GameObject.Find("GameWorld");
			GameObject panel = Singleton<ResourceManager>.Instance.InstantiateByName("CHECKPOINT_MESSAGE_PANEL",
				parent.transform.position, parent);
			WBTools.AddFontChanger(panel);
			float camHeight = Singleton<VarManager>.Instance.GetVar<float>("CameraHeight");
			// Placed _START_OFFSET_Y above the current camera height before its move-in starts.
			panel.transform.localPosition = new Vector3(-1f, camHeight + _START_OFFSET_Y, 8f);

			string title = Singleton<LanguageManager>.Instance.GetById("TOWER_LEVEL");
			title += (lvl <= 10 ? Singleton<LanguageManager>.Instance.GetById("_NUMBER" + lvl.ToString()).ToUpper() : lvl.ToString());
			string bonus = "+" + (int)((Singleton<SettingsManager>.Instance.coinCheckpointAddition + (Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") - 1) * Singleton<SettingsManager>.Instance.coinCheckpointAdditionInc - 1) * 100) + "%";
			_messagePanel = panel.GetComponent<DriftingMessagePanel>();
			_messagePanel.SetMessages(title, bonus, false);
			_messagePanel.StartMoveIn(gameObject, "_HandleLevelMessageMoveInCompleted", 0f);
		}
	}

	/// <summary>
	/// Skipped unless HIGH_QUALITY is set. Rays are tinted and faded in only if the level has a
	/// SUNRAYS colour, starting from that colour at zero alpha.
	/// </summary>
	private void _ShowSunRays()
	{
		if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY") == false)
		{
			return;
		}

		var lvl = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel");
		if (lvl > 0)
		{
			if (_sunRays != null)
			{
				Destroy(_sunRays);
			}

			GameObject parent = GameObject.Find("GameWorld");
			_sunRays = Singleton<ResourceManager>.Instance.InstantiateByName("SUN_RAYS", parent.transform.position, parent);
			_sunRays.SetActive(true);
			_sunRays.transform.localPosition = new Vector3(0, 2, 19);

			int colorLvl = Singleton<VarManager>.Instance.GetVar<int>("TowerLevel");
			if (Singleton<ColorManager>.Instance.HasColorForLevel(colorLvl, "SUNRAYS"))
			{
				Color rayColor = Singleton<ColorManager>.Instance.GetColorForLevel(colorLvl, "SUNRAYS");
				Color rayStartColor = new Color(rayColor.r, rayColor.g, rayColor.b, 0);
				_sunRays.GetComponent<SunRays>().SetColors(rayStartColor, rayColor);
				_sunRays.GetComponent<SunRays>().FadeIn();
			}
		}
	}

	/// <summary>
	/// Once the panel arrives it starts drifting and hands over to its coin generator, which must
	/// exist among the panel's children.
	/// </summary>
	private void _HandleLevelMessageMoveInCompleted()
	{
		if (_messagePanel != null)
		{
			_messagePanel.drifting = true;
			CheckpointCoinGenerator gen = _messagePanel.gameObject.GetComponentInChildren<CheckpointCoinGenerator>();
			gen.StartMoveIn();
		}
	}

	private void _HandleCheckpointMsgMoveOut(BaseEvent evt)
	{
		if (_messagePanel != null)
		{
			_messagePanel.StartMoveOut(gameObject, "_HandleLevelMessageMoveOutCompleted", 0f);
		}
	}

	/// <summary>
	/// CHECKPOINT_END is dispatched even when the panel is already gone.
	/// </summary>
	private void _HandleLevelMessageMoveOutCompleted()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CHECKPOINT_END, null));

		if (_messagePanel != null)
		{
			GameObject.Destroy(_messagePanel.gameObject);
		}
	}

	/// <summary>
	/// Flash: the diamonds jump to the level colour and fall to the dark colour over 0.15 s.
	/// _HandleLightningInComplete then brings them back over 0.5 s after a 0.5 s pause.
	/// </summary>
	private void _HandleDarkClouds(BaseEvent evt)
	{
		_HandleLightningUpdate(1f);
		Hashtable hash = new Hashtable();
		hash.Add("time", .15f);
		hash.Add("from", 1);
		hash.Add("to", 0);
		hash.Add("ignoretimescale", false);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("onupdate", "_HandleLightningUpdate");
		hash.Add("onupdatetarget", gameObject);
		hash.Add("oncomplete", "_HandleLightningInComplete");
		hash.Add("oncompletetarget", gameObject);
		iTween.ValueTo(gameObject, hash);
	}

	private void _HandleLightningInComplete()
	{
		Hashtable hash = new Hashtable();
		hash.Add("time", .5f);
		hash.Add("delay", .5f);
		hash.Add("from", 0);
		hash.Add("to", 1);
		hash.Add("ignoretimescale", false);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("onupdate", "_HandleLightningUpdate");
		hash.Add("onupdatetarget", gameObject);

		iTween.ValueTo(gameObject, hash);
	}

	/// <summary>
	/// Tween callback that routes through the property, so each value repaints the diamonds.
	/// </summary>
	private void _HandleLightningUpdate(float val)
	{
		lightningTweenValue = val;
	}
}
