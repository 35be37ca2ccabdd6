/*
 * A power-up bubble that drifts across the screen and is collected by tapping. Start places it
 * just off the left edge at a random height, or at the top centre when it comes from energy use.
 * Update then moves it right each frame, either following a sine wave or dropping, while the
 * circle and icon wobble in scale. If it leaves past the right edge, PowerUpManager is told it was
 * missed. A tap, or the end of the cloud animation, reports a pickup and waits for the trail
 * target so trail particles can be spawned.
 */
using System;
using System.Collections;
using UnityEngine;


public class FloatingPowerUp : MonoBehaviour {

	public GameObject graphicSun;
	public GameObject graphicRing;
	public GameObject graphicCircle;
	public GameObject graphicCloud;

	private GameObject _icon;
	private PowerUp _powerUp;

	private const float _HORIZONTAL_BUFFER = 1f;

	private Camera _camera;

	/// <summary>
	/// When true, the bubble starts at the top centre, falls instead of waving, and picks itself up
	/// once the cloud animation ends.
	/// </summary>
	public bool fromEnergyUse;

	public float movementSpeed = 2f;
	public float maxVerticalOffsetFactor = 0.4f;
	/// <summary>
	/// -1 means unset; Start then uses the computed start height as the centre of the wave.
	/// </summary>
	public float baseY = -1f;

	public PowerUp powerUp {
		get {
			return _powerUp;
		}

		set {
			_powerUp = value;
		}
	}

	private void Start() {
		_camera = Camera.main;

		Vector3 newPos = _camera.WorldToScreenPoint(transform.position);

		if (fromEnergyUse) {
			newPos.x = _camera.pixelRect.x + _camera.pixelRect.width / 2f;
			newPos.y = _camera.pixelRect.y + _camera.pixelRect.height;
		} else {
			newPos.x = _camera.pixelRect.x;
			// The offset spans plus or minus maxVerticalOffsetFactor of half the screen height.
			// With height 1000 and factor 0.4 it lies between -200 and 200, so y lands between 300
			// and 700 above the rect's bottom.
			float verticalOffset = ((0.5f * _camera.pixelRect.height) * (maxVerticalOffsetFactor - (UnityEngine.Random.value * 2f * maxVerticalOffsetFactor)));
			newPos.y = _camera.pixelRect.y + (0.5f * _camera.pixelRect.height) + verticalOffset;
		}

		// The z from WorldToScreenPoint is kept, so the conversion back stays at the object's
		// current depth.
		newPos = _camera.ScreenToWorldPoint (newPos);

		// To make sure the gameobject is completely outside the screen
		newPos.x -= 1;

		if (baseY == -1f) {
			baseY = newPos.y;
		}

		newPos.y = baseY + Mathf.Sin (newPos.x);
		
		gameObject.transform.localPosition = newPos;

		name = "floatingPowerUpButton";

		Hashtable parameters = new Hashtable();
		parameters.Add("amount", new Vector3(0, 0, 1));
		parameters.Add("time", 4);
		parameters.Add("easetype", "linear");
		parameters.Add("looptype", "loop");
		iTween.RotateBy(graphicSun, parameters);

		if (Singleton<VarManager>.Instance.GetVar<bool>("PowerupsVisible")) {
			// The icon is spawned as a child only when power-ups are visible, so Update checks it
			// for null before scaling it.
			_icon = Singleton<ResourceManager>.Instance.InstantiateByName(_powerUp.id + "_IN_GAME", transform.position, gameObject);
		}

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleEndGame));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, new DelegateEventHandler(_HandleEndGame));

		if (fromEnergyUse && graphicCloud != null) {
			Invoke("_StartCloudAnime", 0.5f);
		}
	}

	private void _StartCloudAnime() {
		tk2dSpriteAnimator spriteAnimator = graphicCloud.GetComponent<tk2dSpriteAnimator>();

		if (spriteAnimator != null) {
			spriteAnimator.AnimationCompleted = _HandleCloudAnimeCompleted;
			spriteAnimator.Play();
		}
	}

	private void _HandleCloudAnimeCompleted(tk2dSpriteAnimator spriteAnimator, tk2dSpriteAnimationClip spriteAnimationClip) {
		spriteAnimator.AnimationCompleted = null;
		OnTap(null);
	}
	
	private void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleEndGame));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER, new DelegateEventHandler(_HandleEndGame));
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_TRAIL_TARGET_CREATED, new DelegateEventHandler(_HandlePowerupTrailTargetCreated));
		}
	}

	private void Update() {
		Vector3 newPos = gameObject.transform.position;
		newPos.x += movementSpeed * Time.deltaTime;

		if (fromEnergyUse) {
			// No drop while deltaTime is 0, so the bubble holds still when time is stopped.
			if (Time.deltaTime > 0f) {
				newPos.y -= 0.1f;
			}
		} else {
			// With baseY 2 and x at pi/2, the bubble sits at y 3.
			newPos.y = baseY + Mathf.Sin (newPos.x);
		}

		gameObject.transform.localPosition = newPos;

		Vector3 vec = _camera.ScreenToWorldPoint(new Vector3(_camera.pixelRect.width + _camera.pixelRect.x, 0, 0));

		if (newPos.x > vec.x + _HORIZONTAL_BUFFER) {
			// NOT COLLECTED, JUST FLOAT AWAY
			// warn powerup manager to spawn new floating powerup
			Singleton<PowerUpManager>.Instance.HandleFloatingPowerOutOfScreen(powerUp);

			Destroy(gameObject);
		} else {
			float envelopeX = Mathf.Sin(newPos.x * 1.1f);
			float envelopeY = Mathf.Sin(newPos.x / 1.1f);

			float scaleX = 1f;
			float scaleY = 1f;

			if (envelopeX > 0f) {
				// Scale stays within 0.85 to 1.15 and only wobbles while the slower envelope sine
				// is positive; otherwise it rests at 1.
				scaleX = 1f + Mathf.Sin(newPos.x * 15f) * envelopeX * 0.15f;
			}

			if (envelopeY > 0f) {
				scaleY = 1f + Mathf.Sin(newPos.x * 12f) * envelopeY * 0.15f;
			}

			graphicCircle.transform.localScale = new Vector3(scaleX, scaleY, 1f);

			if (_icon != null) {
				_icon.transform.localScale = new Vector3(scaleX, scaleY, 1f);
			}
		}
	}

	private void OnTap(TapGesture gesture) {
		// Registered before notifying the manager so the handler is already in place if the trail
		// target event is dispatched during that call.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.POWERUP_TRAIL_TARGET_CREATED, new DelegateEventHandler(_HandlePowerupTrailTargetCreated));
		Singleton<PowerUpManager>.Instance.HandleFloatingPowerUpPickup(powerUp, transform.position);

		Singleton<ResourceManager>.Instance.InstantiateByName("UNDO_PARTICLE", gameObject.transform.position, null);

		Destroy(gameObject);
	}

	private void _HandlePowerupTrailTargetCreated(BaseEvent e) {
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.POWERUP_TRAIL_TARGET_CREATED, new DelegateEventHandler(_HandlePowerupTrailTargetCreated));

		GameObject target = (GameObject) e.data;

		// Spawns three trail particles aimed at the GameObject carried in the event data.
		for (int i = 0; i < 3; i++) {
			GameObject trail = Singleton<ResourceManager>.Instance.InstantiateByName("POWERUP_TRAIL_PARTICLE", transform.position, null);
			trail.GetComponent<PowerupTrailParticle>().targetObj = target;
		}
	}

	private void _CompleteShakeScale() {
		graphicCircle.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	private void _HandleEndGame(BaseEvent evt) {
		Destroy(gameObject);
	}
}
