/*
 * Persistent singleton that turns earned-brick counts into level-ups. Init subscribes it to each
 * world's "BricksEarned" event. When a count reaches the current level's startValue plus
 * levelValue, it levels the world up and dispatches LEVEL_UP. It then opens a popup picked from
 * overall progress, either at once or after LEVEL_UP_READY, and dispatches LEVEL_UP_COMPLETED when
 * a popup closes.
 */
using UnityEngine;

public class WizardLevelManager : Singleton<WizardLevelManager>
{
	/// <summary>
	/// When true, the popup waits for a LEVEL_UP_READY event.
	/// </summary>
	public bool waitForLevelUpAnimation = false;

	public WizardLevelManager():base()
	{
	}

	void Start()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	public void Init()
	{
		foreach (string worldName in Singleton<WorldManager>.Instance.worldNames)
		{
			// The HasEventListener check lets Init run repeatedly without adding the handler
			// twice.
			if (!Singleton<EventManager>.Instance.HasEventListener(worldName + "BricksEarned", _HandleStarsEarnedChanged))
			{
				Singleton<EventManager>.Instance.AddEventListener(worldName + "BricksEarned", _HandleStarsEarnedChanged);
			}
		}
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{			
			// Also drops the one-shot listeners in case a level-up was still pending.
			Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _HandleLevelUpPopupClosed);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.LEVEL_UP_READY, _HandleLevelUpReady);
			
			if (Singleton<WorldManager>.exists)
			{
				foreach (string worldName in Singleton<WorldManager>.Instance.worldNames)
				{
					Singleton<EventManager>.Instance.RemoveEventListener(worldName + "BricksEarned", _HandleStarsEarnedChanged);
				}
			}
		}
	}

	void _HandleStarsEarnedChanged(BaseEvent evt)
	{
		World world = Singleton<WorldManager>.Instance.currentWorld;
		
		// One handler serves every world; events for worlds other than the current one are
		// ignored.
		if (evt.type != world.id + "BricksEarned") return;
		
		int starAmount = Singleton<VarManager>.Instance.GetVar<int>(world.id + "BricksEarned");
		WorldLevel lvl = world.currentLevel;
		
		if (lvl == null) return;
		
		// With startValue 10 and levelValue 5, a count of 15 levels up, while a count of 14 only
		// dispatches SHOW_NEXT_STAR.
		if (starAmount >= lvl.startValue + lvl.levelValue)
		{
			world.DoLevelUp();
			_LevelUp();
		}
		else
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SHOW_NEXT_STAR, null));
		}
	}

	void _LevelUp()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.LEVEL_UP, null));

		if (waitForLevelUpAnimation)
		{
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.LEVEL_UP_READY, _HandleLevelUpReady);
		}
		else
		{
			_OpenLevelupPopup();
		}
	}

	void _HandleLevelUpReady(BaseEvent evt)
	{
		// One-shot: removes itself before opening the popup.
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.LEVEL_UP_READY, _HandleLevelUpReady);
		_OpenLevelupPopup();
	}

	void _OpenLevelupPopup()
	{
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, _HandleLevelUpPopupClosed);
		World world = Singleton<WorldManager>.Instance.currentWorld;
		int currentLevel = Singleton<VarManager>.Instance.GetVar<int>(world.id);

		// On level 1, LastLevelUp opens only when every world that has levels has reached level 1;
		// worlds with a levelCount of 0 are skipped.
		if (currentLevel == 1)
		{
			bool allWorldsPassedDefaultLevel = true;
			foreach (string worldName in Singleton<WorldManager>.Instance.worldNames)
			{
				if (Singleton<WorldManager>.Instance.GetWorldByName(worldName).levelCount > 0 && Singleton<VarManager>.Instance.GetVar<int>(worldName) < 1)
				{
					allWorldsPassedDefaultLevel = false;
					break;
				}
			}

			if (allWorldsPassedDefaultLevel)
			{
				Singleton<PopupManager>.Instance.openPopup("LastLevelUp");
			}
			else
			{
				Singleton<PopupManager>.Instance.openPopup("LevelUp");
			}
		}
		else if (world.finalLevelCompleted)
		{
			// FinalLevelUp needs every world's final level to be completed; otherwise the regular
			// popup opens.
			if (allWorldsCompleted)
			{
				Singleton<PopupManager>.Instance.openPopup("FinalLevelUp");
			}
			else
			{
				Singleton<PopupManager>.Instance.openPopup("LevelUp");
			}
		}
		else
		{
			Singleton<PopupManager>.Instance.openPopup("LevelUp");
		}
	}

	void _HandleLevelUpPopupClosed(BaseEvent evt)
	{
		// Removes itself on the first PopupEvent.CLOSED after the popup opens.
		Singleton<EventManager>.Instance.RemoveEventListener(PopupEvent.CLOSED, _HandleLevelUpPopupClosed);
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.LEVEL_UP_COMPLETED, null));
	}

	public bool allWorldsCompleted
	{
		get 
		{
			// Stays true when worldNames is empty.
			bool allWorldsCompleted = true;
			
			foreach (string worldName in Singleton<WorldManager>.Instance.worldNames)
			{
				if (!Singleton<WorldManager>.Instance.GetWorldByName(worldName).finalLevelCompleted)
				{
					allWorldsCompleted = false;
					break;
				}
			}

			return allWorldsCompleted;
		}
	}

}
