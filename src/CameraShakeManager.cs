/*
 * Runs at most one camera shake at a time. Event names are mapped to effect data; when a mapped
 * event fires, the manager builds a Shaker aimed at the objects registered under the data's group
 * names. It then advances that Shaker each fixed step until it completes, a stopper event arrives,
 * or a newer effect flagged to override replaces it. The groups, starters and stoppers must be
 * registered before Init, because Init subscribes only to the names present when it is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraShakeManager : Singleton<CameraShakeManager>
{
	#region Members

	/// <summary>
	/// Maps a group name to its registered objects; the lists of all named groups are merged into
	/// one target list when an effect is created.
	/// </summary>
	private Dictionary<string, List<GameObject>> _shakeGroupMap = new Dictionary<string, List<GameObject>>();
	/// <summary>
	/// Maps an event name to the data used to build a shake; registering the same event name again
	/// replaces the earlier data.
	/// </summary>
	private Dictionary<string, EffectData> _shakeStarterMap = new Dictionary<string, EffectData>();
	/// <summary>
	/// Kept as a list, so registering a name twice subscribes the stop handler twice in Init.
	/// </summary>
	private List<string> _shakeStoppers = new List<string>();

	private Shaker _currentShaker = null;
	/// <summary>
	/// Set by the pause and resume events; while it is true, FixedUpdate skips updates and targets
	/// hold their last shaken positions.
	/// </summary>
	private bool _paused = false;

	#endregion

	#region Memory management

	// Use this for initialization
	private void Start() 
	{
		// Make sure we don't get destroyed when scene changes.
		DontDestroyOnLoad(transform.gameObject);
	}
	
	/// <summary>
	/// The running shaker is stopped first so the targets snap back to their initial positions
	/// before the component is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		if(_currentShaker != null)
		{
			_currentShaker.StopEffect();
		}
		
		_CleanupCurrentShaker();
		
		if(EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.PAUSE,
			                                          _HandleGamePaused);
			EventManager.Instance.RemoveEventListener(GameEvent.RESUME,
			                                          _HandleGameResumed);
			foreach(string shakeStopper in _shakeStoppers)
			{
				EventManager.Instance.RemoveEventListener(shakeStopper,
				                                          _HandleStopEvent);
			}
			
			foreach(string shakeStarter in _shakeStarterMap.Keys)
			{
				EventManager.Instance.RemoveEventListener(shakeStarter,
				                                          _HandleStartEvent);
			}
		}
	}

	#endregion

	#region API methods

	/// <summary>
	/// Initialize camera shaker, create internal structures etc.
	/// </summary>
	public void Init()
	{
		// Only names already in the maps are subscribed here; starters or stoppers registered
		// after this call are never listened for.
		EventManager.Instance.AddEventListener(GameEvent.PAUSE,
		                                       _HandleGamePaused);
		EventManager.Instance.AddEventListener(GameEvent.RESUME,
		                                       _HandleGameResumed);
		foreach(string shakeStopper in _shakeStoppers)
		{
			EventManager.Instance.AddEventListener(shakeStopper,
			                                       _HandleStopEvent);
		}
		foreach(string shakeStarter in _shakeStarterMap.Keys)
		{
			EventManager.Instance.AddEventListener(shakeStarter,
			                                       _HandleStartEvent);
		}
	}

	public void RegisterShakeGroupObject(string shakeGroupName, GameObject shakeObject)
	{
		if(shakeObject != null)
		{
			if(!_shakeGroupMap.ContainsKey(shakeGroupName))
			{
				_shakeGroupMap.Add(shakeGroupName, new List<GameObject>());
			}
			List<GameObject> objectList = _shakeGroupMap[shakeGroupName];
			objectList.Add(shakeObject);
			_shakeGroupMap[shakeGroupName] = objectList;
		}
	}

	public void RegisterShakeStarter(string[] eventNames, EffectData effectData)
	{
		if(eventNames != null)
		{
			for(int i = 0; i < eventNames.Length; ++i)
			{
				// The indexer overwrites, so the last registration for an event name wins.
				_shakeStarterMap[eventNames[i]] = effectData;
			}
		}
	}

	public void RegisterShakeStopper(string eventName)
	{
		if(eventName != null)
		{
			_shakeStoppers.Add(eventName);
		}
	}

	private void FixedUpdate() 
	{
		// The Shaker counts down with Time.deltaTime, which inside FixedUpdate is the fixed step
		// length.
		if(_currentShaker != null && !_paused)
		{
			_currentShaker.UpdateEffect();
		}		
	}

	#endregion

	#region Private methods

	private void _HandleStartEvent(BaseEvent evt)
	{
		// The indexer throws if the event has no registered starter; subscription in Init only
		// covers registered names.
		EffectData effectData = _shakeStarterMap[evt.type];

		// Check if shaker should be started.
		if(effectData != null)
		{
			// Cleanup current shaker if new effect overrides current one.
			if(_currentShaker != null && effectData.overrideCurrentEffect)
			{
				_currentShaker.StopEffect();
				_CleanupCurrentShaker();
			}

			// Check if we are not running an effect currently.
			if(_currentShaker == null)
			{
				// Create effect and start it.
				_currentShaker = _CreateEffect(effectData) as Shaker;
				_currentShaker.EffectCompleted += _HandleShakeCompleted;
				_currentShaker.StartEffect(evt);
			}
		}
	}

	private Effect _CreateEffect(EffectData effectData)
	{
		GraphicalEffect effect = effectData.CreateEffect(gameObject) as GraphicalEffect;

		// Combine all target objects.
		List<GameObject> targetObjects = new List<GameObject>();

		for(int i = 0; i < effectData.targetNames.Length; ++i)
		{
			// Throws if a target group name was never registered; duplicate objects across groups
			// end up in the list twice.
			targetObjects.AddRange(_shakeGroupMap[effectData.targetNames[i]]);
		}

		effect.SetTargetObjects(targetObjects);

		return effect;
	}

	private void _CleanupCurrentShaker()
	{
		if(_currentShaker != null)
		{
			// Unsubscribing before Destroy keeps a destroyed shaker from calling back into the
			// manager.
			_currentShaker.EffectCompleted -= _HandleShakeCompleted;
			Destroy(_currentShaker);
			_currentShaker = null;
		}
	}

	private void _HandleStopEvent(BaseEvent evt)
	{
		if(_currentShaker != null)
		{
			_currentShaker.StopEffect();
		}

		_CleanupCurrentShaker();
	}

	/// <summary>
	/// Completion is raised from inside the Shaker after it has already restored positions, so only
	/// cleanup is needed here.
	/// </summary>
	private void _HandleShakeCompleted(Effect effect)
	{
		_CleanupCurrentShaker();
	}

	private void _HandleGamePaused(BaseEvent evt)
	{
		_paused = true;
	}
	
	private void _HandleGameResumed(BaseEvent evt)
	{
		_paused = false;
	}

	#endregion
}
