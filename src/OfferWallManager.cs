/*
 * Rotates through offer wall providers, starting from the OFFER_WALL_IMPLEMENTATION_INDEX var and
 * stopping at the first provider that shows. Each provider's currencyEarned event is subscribed
 * when the provider is added, and every reported amount goes to the Coins var. Events registered
 * through RegisterShowOfferWallEvent trigger a show. If Initialize has run, destroy removes those
 * listeners and the currency subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

public class OfferWallManager : Singleton<OfferWallManager>, IOfferWallManager
{
	#region IOfferWallManager implementation
	
	private List<IOfferWallManager> _implementations;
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
			foreach(IOfferWallManager manager in _implementations)
			{
				manager.Initialize();
			}
		}
		
		DontDestroyOnLoad(this);
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("OFFER_WALL_IMPLEMENTATION_INDEX", 0)); //counter
		Singleton<SaveDataManager>.Instance.RegisterVar("OFFER_WALL_IMPLEMENTATION_INDEX");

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
		
		// After destroy, a provider that raises currencyEarned no longer reaches this manager's
		// handler.
		if (_implementations != null && _implementations.Count > 0)
		{
			foreach(IOfferWallManager manager in _implementations)
			{
				manager.currencyEarned -= _HandleCurrencyEarned;
			}
		}
	}
	
	public event System.Action<int> currencyEarned;
	
	public void AddImplementation(IOfferWallManager implementation)
	{
		if (_implementations == null)
		{
			_implementations = new List<IOfferWallManager>();
		}
		_implementations.Add(implementation);
		// Subscribing here rather than in Initialize means providers added either before or after
		// Initialize report currency.
		implementation.currencyEarned += _HandleCurrencyEarned;
		implementation.transform.parent = transform;
		if (_initialized)
		{
			implementation.Initialize();
		}
	}
	
	/// <summary>
	/// Initialize must run first, because it creates _events, and repeats of an event name are
	/// ignored.
	/// </summary>
	public void RegisterShowOfferWallEvent(string eventName)
	{
		if (!_events.Contains(eventName))
		{
			Singleton<EventManager>.Instance.AddEventListener(eventName, _HandleEvent);
			_events.Add(eventName);
		}
	}
	
	public bool ShowOfferWall()
	{
		if (_implementations != null && _implementations.Count > 0)
		{
			int currentIndex = Singleton<VarManager>.Instance.GetVar<int>("OFFER_WALL_IMPLEMENTATION_INDEX");
			// A negative or out-of-range stored index restarts at 0. The index after the last
			// provider tried is saved, so the next call starts with the following one.
			if (currentIndex < 0 || currentIndex >= _implementations.Count)
			{
				currentIndex = 0;
			}
			
			int initialIndex = currentIndex;
			
			bool first = true;
			bool success = false;
			while (!success && (first || currentIndex != initialIndex))
			{
				first = false;
				success = _implementations[currentIndex].ShowOfferWall();
				
				++currentIndex;
				if (currentIndex >= _implementations.Count)
				{
					currentIndex = 0;
				}
			}
			
			Singleton<VarManager>.Instance.SetVar<int>("OFFER_WALL_IMPLEMENTATION_INDEX", currentIndex);
			
			return success;
		}

		return false;
	}

	private void _HandleEvent(BaseEvent evt)
	{
		if (ShowOfferWall())
		{
			Debug.Log("OfferWall shown");
		}
		else
		{
			Debug.Log("OfferWall not shown");
		}
	}

	private void _HandleCurrencyEarned(int amount)
	{
		// Adds the reported amount to Coins unchanged.
		Singleton<VarManager>.Instance.AddToVar<int>("Coins", amount);
	}
	#endregion

	#region IOfferWallManager explicit implementation

	GameObject IOfferWallManager.gameObject { get { return gameObject; } }

	Transform IOfferWallManager.transform { get { return transform; } }

	#endregion
}
