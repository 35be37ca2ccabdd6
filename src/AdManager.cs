/*
 * Fronts a list of interstitial ad providers and a list of banner providers, and tries them in
 * rotation until one shows. Providers added before Initialize are initialized there, while later
 * ones are initialized as they are added, and each is parented under this object. ShowAd and
 * ShowBannerAd check play time and an interval counter, then start from a rotation index kept in
 * VarManager and dispatch a shown or failed GameEvent for each provider tried. Game events
 * registered through RegisterShowAdEvent call ShowAd, and their listeners are removed on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdManager : Singleton<AdManager>, IAdManager, IBannerAdManager
{
	/// <summary>
	/// Only every adIntervalth counted request tries to show, and Initialize resets a value of zero
	/// or below to 1.
	/// </summary>
	public float adInterval = 1;
	/// <summary>
	/// Nothing is shown until the TimePlayed_Total var is strictly greater than this value.
	/// </summary>
	public float minTimePlayed = 0;

	#region IAdManager implementation
	private List<string> _adEvents;
	private int _showAdCounter = -1;
	private List<IAdManager> _implementations;
	private List<IBannerAdManager> _bannerImplementations;
	private int _showBannerAdCounter = -1;
	
	private bool _initialized;
	
	public string id { get; private set; }
	
	/// <summary>
	/// Repeated calls do nothing, and the add methods read the same flag to initialize providers
	/// added later.
	/// </summary>
	public void Initialize()
	{
		if (_initialized)
		{
			return;
		}

		if (_implementations != null && _implementations.Count > 0)
		{
			foreach(IAdManager manager in _implementations)
			{
				manager.Initialize();
			}
		}

		if (_bannerImplementations != null && _bannerImplementations.Count > 0)
		{
			foreach(IBannerAdManager manager in _bannerImplementations)
			{
				manager.Initialize();
			}
		}
		
		DontDestroyOnLoad(this);
		// Each provider list keeps its rotation position in an int var that starts at 0 and is
		// also registered with SaveDataManager.
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("AD_IMPLEMENTATION_INDEX", 0)); //counter
		Singleton<SaveDataManager>.Instance.RegisterVar("AD_IMPLEMENTATION_INDEX");
		Singleton<VarManager>.Instance.RegisterVar<int>(new VarData<int>("BANNER_AD_IMPLEMENTATION_INDEX", 0)); //counter
		Singleton<SaveDataManager>.Instance.RegisterVar("BANNER_AD_IMPLEMENTATION_INDEX");

		id = "AdManager";
		_adEvents = new List<string>();
		if (adInterval <= 0)
		{
			adInterval = 1;
		}

		_initialized = true;
	}
	
	void OnDestroy()
	{
		if (!_initialized)
		{
			return;
		}

		// Listeners are removed only while the EventManager singleton still exists.
		if (Singleton<EventManager>.exists)
		{
			foreach(string eventItr in _adEvents)
			{
				Singleton<EventManager>.Instance.RemoveEventListener(eventItr, _HandleEvent);
			}
		}
	}
	
	public void AddBannerImplementation(IBannerAdManager adManagerImplementation)
	{
		if (_bannerImplementations == null)
		{
			_bannerImplementations = new List<IBannerAdManager>();
		}
		
		_bannerImplementations.Add(adManagerImplementation);
		adManagerImplementation.transform.parent = transform;
		if (_initialized)
		{
			adManagerImplementation.Initialize();
		}
	}
	
	public void AddImplementation(IAdManager adManagerImplementation)
	{
		if (_implementations == null)
		{
			_implementations = new List<IAdManager>();
		}
		_implementations.Add(adManagerImplementation);
		adManagerImplementation.transform.parent = transform;
		if (_initialized)
		{
			adManagerImplementation.Initialize();
		}
	}

	/// <summary>
	/// Each event name gets one listener, and repeats are ignored. Initialize must run first,
	/// because it creates _adEvents.
	/// </summary>
	public void RegisterShowAdEvent(string eventName)
	{
		if (!_adEvents.Contains(eventName))
		{
			Singleton<EventManager>.Instance.AddEventListener(eventName, _HandleEvent);
			_adEvents.Add(eventName);
		}
	}
	
	public bool ShowAd()
	{
		return ShowAd(false);
	}
	
	public bool ShowAd(bool ignoreAdInterval)
	{		
		if (Singleton<VarManager>.Instance.GetVar<float>("TimePlayed_Total") > minTimePlayed)
		{
			// The counter starts at -1, so the first counted call raises it to 0 and passes. With
			// adInterval 3 the counter goes 0, 1, 2, 3 and only 0 and 3 pass. ignoreAdInterval
			// skips the check and leaves the counter unchanged.
			if (ignoreAdInterval || ((++_showAdCounter) % adInterval) == 0)
			{
				if (_implementations != null && _implementations.Count > 0)
				{
					int currentIndex = Singleton<VarManager>.Instance.GetVar<int>("AD_IMPLEMENTATION_INDEX");
					// A stored index at or past the provider count restarts the rotation at 0.
					if (currentIndex >= _implementations.Count)
					{
						currentIndex = 0;
					}
					
					int initialIndex = currentIndex;
					
					bool first = true;
					bool success = false;
					// Each provider is tried at most once, wrapping around and stopping at the
					// first success. The first flag lets the loop start while currentIndex still
					// equals initialIndex.
					while (!success && (first || currentIndex != initialIndex))
					{
						first = false;
						success = _implementations[currentIndex].ShowAd();
						
						if (success)
						{
							Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.AD_SHOWN, _implementations[currentIndex].id));
						}
						else
						{
							Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.AD_FAILED, _implementations[currentIndex].id));
						}
						
						++currentIndex;
						if (currentIndex >= _implementations.Count)
						{
							currentIndex = 0;
						}
					}
					
					// The stored value is the slot after the last provider tried. With three
					// providers and a stored 1, if provider 1 fails and provider 2 succeeds, 0 is
					// stored.
					Singleton<VarManager>.Instance.SetVar<int>("AD_IMPLEMENTATION_INDEX", currentIndex);
					
					return success;
				}
			}
		}
		return false;
	}

	public bool ShowBannerAd()
	{
		return ShowBannerAd(false);
	}
	
	public bool ShowBannerAd(bool ignoreAdInterval)
	{		
		if (Singleton<VarManager>.Instance.GetVar<float>("TimePlayed_Total") > minTimePlayed)
		{			
			// This uses its own counter but the same adInterval and minTimePlayed as
			// interstitials.
			if (ignoreAdInterval || ((++_showBannerAdCounter) % adInterval) == 0)
			{
				if (_bannerImplementations != null && _bannerImplementations.Count > 0)
				{
					int currentIndex = Singleton<VarManager>.Instance.GetVar<int>("BANNER_AD_IMPLEMENTATION_INDEX");
					if (currentIndex >= _bannerImplementations.Count)
					{
						currentIndex = 0;
					}
					
					int initialIndex = currentIndex;
					
					bool first = true;
					bool success = false;
					while (!success && (first || currentIndex != initialIndex))
					{
						first = false;
						success = _bannerImplementations[currentIndex].ShowBannerAd();
						
						if (success)
						{
							Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BANNER_AD_SHOWN, _bannerImplementations[currentIndex].id));
						}
						else
						{
							Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BANNER_AD_FAILED, _bannerImplementations[currentIndex].id));
						}
						
						++currentIndex;
						if (currentIndex >= _bannerImplementations.Count)
						{
							currentIndex = 0;
						}
					}
					
					Singleton<VarManager>.Instance.SetVar<int>("BANNER_AD_IMPLEMENTATION_INDEX", currentIndex);
					
					return success;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Every banner provider is told to hide, not only the one that last showed.
	/// </summary>
	public void HideBannerAd()
	{
		if (_bannerImplementations != null && _bannerImplementations.Count > 0)
		{
			foreach(IBannerAdManager adManager in _bannerImplementations)
			{
				
				adManager.HideBannerAd();
			}
		}
	}
	
	public bool interstitialOpened{get {return _GetInterstitialOpened();}}
	
	private bool _GetInterstitialOpened()
	{
		return false;
	}

	/// <summary>
	/// This shared handler serves every registered event. It calls ShowAd with the interval check
	/// on and only logs the result.
	/// </summary>
	private void _HandleEvent(BaseEvent evt)
	{
		if (ShowAd())
		{
			Debug.Log("Ad shown");
		}
		else
		{
			Debug.Log("Ad not shown");
		}
	}

	#endregion
	#region IAdManager explicit implementation

	/// <summary>
	/// Returns this component's own GameObject and Transform to callers that use the interface
	/// type.
	/// </summary>
	GameObject IAdManager.gameObject { get { return gameObject; } }

	Transform IAdManager.transform { get { return transform; } }

	#endregion

	#region IBannerAdManager explicit implementation

	GameObject IBannerAdManager.gameObject { get { return gameObject; } }

	Transform IBannerAdManager.transform { get { return transform; } }

	#endregion
}
