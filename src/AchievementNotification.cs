/*
 * Queues completed missions and shows them one at a time in a banner. The banner slides to local y
 * 0, plays a check sprite animation, then slides back up after a pause. Each mission-completed
 * event appends to _missions, and the _showing flag lets only one banner run at a time. The hide
 * tween's completion callback pulls the next queued mission. The whole object is deactivated while
 * the state is PAUSE and reactivated on any other state.
 */
using UnityEngine;
using System.Collections;

public class AchievementNotification : MonoBehaviour
{

	// PRIVATE MEMBERS ==============================

	private static int _HEIGHT = 92;

	/// <summary>
	/// FIFO queue of Mission objects waiting to be shown; index 0 is shown next.
	/// </summary>
	private ArrayList _missions;
	/// <summary>
	/// True from the moment a banner starts sliding in until its hide tween completes; blocks
	/// overlapping banners.
	/// </summary>
	private bool _showing;

	private UILabel _label;
	private UISpriteAnimation _sprite;

	// UNITY FUNCTIONS ==============================

	void Start()
	{
		Singleton<EventManager>.Instance.AddEventListener(MissionEvent.COMPLETED, _HandleMissionCompleted);
		Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);

		_missions = new ArrayList();

		_label = gameObject.GetComponentInChildren<UILabel>();
		_sprite = GetComponentInChildren<UISpriteAnimation>();
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(MissionEvent.COMPLETED, _HandleMissionCompleted);
			Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChange);
		}
	}

	// EVENT HANDLERS ===============================

	private void _HandleMissionCompleted(BaseEvent evt)
	{
		Mission mission = (Mission) evt.data;
		_missions.Add(mission);
		_ShowNextMission();
	}

	private void _ShowNextMission()
	{
		// A mission that arrives during a banner stays queued; _HandleHidden picks it up when the
		// current banner is gone.
		if (_showing) return;
		if (_missions.Count == 0) return;

		_showing = true;

		Mission mission = (Mission) _missions[0];
		_missions.Remove(mission);

		// The sprite is hidden during the slide-in so _HandleShown can restart the animation from
		// its first frame.
		_sprite.gameObject.SetActive(false);
		_label.text = mission.GetName();

		Hashtable ht = new Hashtable();
		ht.Add("time", 0.6f);
		ht.Add("islocal", true);
		ht.Add("y", 0);
		// iTween calls the completion method by name on oncompletetarget, so this string must
		// match the method name exactly.
		ht.Add("oncomplete", "_HandleShown");
		ht.Add("oncompletetarget", this.gameObject);

		iTween.MoveTo(this.gameObject, ht);
	}

	private void _HandleShown()
	{
		_sprite.ResetToBeginning();
		_sprite.gameObject.SetActive(true);

		// Invoke also calls the method by name; the slide-out is scheduled 0.3 s after the
		// animation starts.
		Invoke("_HandleAnimationCompleted", 0.3f);

		Singleton<EventManager>.Instance.DispatchEvent(new MissionEvent(MissionEvent.SHOW_COMPLETED_CHECK, null));
	}

	private void _HandleAnimationCompleted()
	{
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.6f);
		ht.Add("delay", 1.0f);
		ht.Add("islocal", true);
		// Moves back up to y 92 after a 1.0 s delay. One banner takes about 0.6 + 0.3 + 1.0 + 0.6
		// = 2.5 s in total.
		ht.Add("y", _HEIGHT);
		ht.Add("oncomplete", "_HandleHidden");
		ht.Add("oncompletetarget", this.gameObject);

		iTween.MoveTo(this.gameObject, ht);		
	}

	private void _HandleHidden()
	{
		// The flag is cleared before the call, otherwise _ShowNextMission would return at once and
		// the queue would stall.
		_showing = false;
		_ShowNextMission();
	}

	private void _HandleStateChange(BaseEvent evt)
	{
		string stateName = ((StateEvent) evt).stateName;
		if (stateName == "PAUSE") {
			gameObject.SetActive(false);
		} else {
			gameObject.SetActive(true);
		}
	}

}
