/*
 * Rotates through cross-promotion providers, asking each in turn to show until one succeeds. It
 * starts from the index kept in the CROSS_PROMOTION_IMPLEMENTATION_INDEX var. Providers added
 * before Initialize are initialized there, and later ones as they are added. Events registered
 * through RegisterShowCrossPromotionEvent trigger a show, and their listeners are removed on
 * destroy while the EventManager still exists. No play-time or interval check applies, and no
 * shown or failed events are dispatched.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrossPromotionManager : Singleton<CrossPromotionManager>, ICrossPromotionManager
{
	#region ICrossPromotionManager implementation

	private List<ICrossPromotionManager> _implementations;
	private List<string> _events;
	private bool _initialized;

	public void Initialize()
	{
		if (_initialized)
		{
			return;
		}
		
		if (_implementations != null && _implementations.Count > 0)
		{
			foreach(ICrossPromotionManager manager in _implementations)
			{
				manager.Initialize();
			}
		}
		
		DontDestroyOnLoad(this);
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("CROSS_PROMOTION_IMPLEMENTATION_INDEX", 0)); //counter
		Singleton<SaveDataManager>.Instance.RegisterVar("CROSS_PROMOTION_IMPLEMENTATION_INDEX");
		
		_events = new List<string>();
		_initialized = true;
	}
	
	void OnDestroy()
	{
		if (!_initialized)
		{
			return;
		}

		if (Singleton<EventManager>.exists)
		{
			foreach(string eventItr in _events)
			{
				Singleton<EventManager>.Instance.RemoveEventListener(eventItr, _HandleEvent);
			}
		}
	}
	
	public void AddImplementation(ICrossPromotionManager implementation)
	{
		if (_implementations == null)
		{
			_implementations = new List<ICrossPromotionManager>();
		}
		_implementations.Add(implementation);
		implementation.transform.parent = transform;
		if (_initialized)
		{
			implementation.Initialize();
		}
	}
	
	/// <summary>
	/// Initialize must run first, because it creates _events, and an event name that is already
	/// registered is ignored.
	/// </summary>
	public void RegisterShowCrossPromotionEvent(string eventName)
	{
		if (!_events.Contains(eventName))
		{
			Singleton<EventManager>.Instance.AddEventListener(eventName, _HandleEvent);
			_events.Add(eventName);
		}
	}
	
	public bool ShowCrossPromotion()
	{
		if (_implementations != null && _implementations.Count > 0)
		{
			int currentIndex = Singleton<VarManager>.Instance.GetVar<int>("CROSS_PROMOTION_IMPLEMENTATION_INDEX");
			// A negative or out-of-range stored index restarts the rotation at 0.
			if (currentIndex < 0 || currentIndex >= _implementations.Count)
			{
				currentIndex = 0;
			}
			
			int initialIndex = currentIndex;
			
			bool first = true;
			bool success = false;
			// Each provider is tried at most once, wrapping around. The index after the last one
			// tried is stored, so after a success the next call starts with the following
			// provider.
			while (!success && (first || currentIndex != initialIndex))
			{
				first = false;
				success = _implementations[currentIndex].ShowCrossPromotion();
				
				++currentIndex;
				if (currentIndex >= _implementations.Count)
				{
					currentIndex = 0;
				}
			}
			
			Singleton<VarManager>.Instance.SetVar<int>("CROSS_PROMOTION_IMPLEMENTATION_INDEX", currentIndex);
			
			return success;
		}
		return false;
	}
	
	private void _HandleEvent(BaseEvent evt)
	{
		if (ShowCrossPromotion())
		{
			Debug.Log("Cross promotion shown");
		}
		else
		{
			Debug.Log("Cross promotion not shown");
		}
	}
	#endregion

	#region ICrossPromotionManager explicit implementation

	GameObject ICrossPromotionManager.gameObject { get { return gameObject; } }

	Transform ICrossPromotionManager.transform { get { return transform; } }

	#endregion
}
