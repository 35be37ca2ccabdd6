/*
 * Chooses and drives the special rule set for a tower level. StartSpecialState picks a type at
 * random from a settings string for that level. For types that have a component, it creates and
 * enters it, and it listens for the game ending and for the checkpoint ending. When the checkpoint
 * ends, it pauses the reward stage, floats the current brick and plays the level's opening,
 * undoing both when the level reports that the opening is over. EndSpecialState exits and destroys
 * the component and sets the type back to None, so a repeated call does nothing.
 */
using UnityEngine;

public class SpecialTowerLevelManager : Singleton<SpecialTowerLevelManager>
{
	private int _currentTowerLevel = -1;
	private STLevelType _levelType;
	public STLevelType levelType
	{
		get{return _levelType;}
	}

	private SpecialTowerLevel _specialTowerLevel;

	/// <summary>
	/// True from checkpoint end until the level reports that its opening has ended.
	/// </summary>
	private bool _playingAnimation;
	public bool PlayingAnimation
	{
		get{return _playingAnimation;}
	}

	public void Reset()
	{
		EndSpecialState();
	}

	public void StartSpecialState(int currentTowerLevel)
	{
		_currentTowerLevel = currentTowerLevel;
		_DertermineSpecialState();

		if (_levelType != STLevelType.None)
		{
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, _HandleEndGame);
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, _HandleEndGame);
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);
			Singleton<AudioManager>.Instance.ChangeBackgroundMusic();
			// The opening counts as playing from the checkpoint intro until the level reports
			// that its animation has ended.
			_playingAnimation = false;
			_DoStartSpecialState ();
		}
	}
	
	public void EndSpecialState()
	{
		if (_levelType != STLevelType.None)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, _HandleEndGame);	
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER, _HandleEndGame);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_END, _HandleCheckpointEnd);	
			_DoEndSpecialState ();
			_playingAnimation = false;
			Singleton<AudioManager>.Instance.ChangeBackgroundMusic();
		}
	}

	private void _DertermineSpecialState()
	{
		_levelType = STLevelType.None;

		// Reads the SettingsManager field named after the level by reflection. For level 7, a
		// field specialTowerLevel7 holding "2;5;" splits into "2" and "5", and Random.Range with
		// an exclusive upper bound picks one of the two.
		string towerLevelString = "specialTowerLevel" + _currentTowerLevel;
		System.Type settingsType = Singleton<SettingsManager>.Instance.GetType ();

		if (settingsType.GetField (towerLevelString) == null)
		{
			return;
		}

		string strLevel = settingsType.GetField (towerLevelString).GetValue (Singleton<SettingsManager>.Instance) as string;
		
		string[] leveList = strLevel.Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
		
		int length = leveList.GetLength (0);
		
		if (length > 0)
		{
			int randPick = Random.Range (0, length);
			int intValue = 0;
			// An entry that isn't a number leaves the type as None.
			if (int.TryParse (leveList[randPick], out intValue))
			{
				_levelType = (STLevelType)intValue;
			}
		}
	}

	private void _DoStartSpecialState()
	{
		switch (_levelType)
		{
		case STLevelType.None:
			break;
		case STLevelType.Tiny:
			// Tiny, Ice and MiniBase return before any component is created, yet their type stays
			// set and the game listeners stay registered until EndSpecialState.
			return;
		case STLevelType.Large:
			_specialTowerLevel = NETools.CreateComponent<SpecialTowerBrickLarge>();
			break;
		case STLevelType.Ice:
			return;
		case STLevelType.ObstacleBird:
			_specialTowerLevel = NETools.CreateComponent<SpecialTowerObstacleBird>();
			break;
		case STLevelType.BrickLimit:
			_specialTowerLevel = NETools.CreateComponent<SpecialTowerBrickLimit>();
			break;
		case STLevelType.MiniBase:
			return;
		}
		// EnterState runs before the subscription, so an end report made inside EnterState would
		// not reach this manager.
		_specialTowerLevel.EnterState(_currentTowerLevel);
		_specialTowerLevel.OnAnimationEnd += _OpenningAnimationEnd;
	}
	
	private void _DoEndSpecialState()
	{
		if (_specialTowerLevel != null)
		{
			_specialTowerLevel.ExitState ();
			_specialTowerLevel.OnAnimationEnd -= _OpenningAnimationEnd;
		}
		
		_levelType = STLevelType.None;
		
		if (_specialTowerLevel != null)
		{
			NETools.DestroyComponent<SpecialTowerLevel> (_specialTowerLevel);
		}
	}

	private void _OpenningAnimationEnd()
	{
		_playingAnimation = false;
		if (Singleton<BrickManager>.Instance.currentBrick != null)
		{
			Singleton<BrickManager>.Instance.currentBrick.floating = false;
		}
		Singleton<RewardStage>.Instance.Resume ();
	}

	#region delegate
	private void _HandleEndGame(BaseEvent evt)
	{
		EndSpecialState ();
	}

	private void _HandleCheckpointEnd(BaseEvent evt)
	{
		// Types without a component pass through here without pausing anything.
		if (_specialTowerLevel != null)
		{
			Singleton<RewardStage>.Instance.Pause();
			if (Singleton<BrickManager>.Instance.currentBrick != null)
			{
				Singleton<BrickManager>.Instance.currentBrick.floating = true;
			}
			_playingAnimation = true;
			_specialTowerLevel.PlayStartAnimation ();
		}
	}
	#endregion
}
