/*
 * Holds one tower level's coin reward, loop increase and cumulative height needed. heightNeeded is
 * recomputed on every read from the settings table and from the value given to SetPrevHeight. That
 * means SetPrevHeight has to be called before reading any level above zero. The height passed to
 * the constructor is replaced on the first read.
 */
using UnityEngine;

public class TowerLevel : DataItem
{
	private int _heightNeeded;
	private int _coinReward;
	private int _loopIncrease;

	public int heightNeeded
	{
		get
		{
			calculateHeightNeeded();
			return _heightNeeded;
		}
	} 
	public int coinReward
	{
		get
		{
			return _coinReward;
		}
	} 
	public int loopIncrease
	{
		get
		{
			return _loopIncrease;
		}
	} 

	private int _towerLevel;
	private int _preHeightNeeded;

	public void SetPrevHeight(int prevHeight){
		_preHeightNeeded = prevHeight;
	}
	
	public TowerLevel(string towerLevelIn, int towerLevel, int heightNeededIn, int coinRewardIn, int loopIncreaseIn = 0):base(towerLevelIn)
	{
		_heightNeeded = heightNeededIn;
		_coinReward = coinRewardIn;
		_loopIncrease = loopIncreaseIn;
		_towerLevel = towerLevel;
	}
	
	private void calculateHeightNeeded()
	{
		int[] heightDiff = {
			Singleton<SettingsManager>.Instance.towerLv1, 
			Singleton<SettingsManager>.Instance.towerLv2,
			Singleton<SettingsManager>.Instance.towerLv3,
			Singleton<SettingsManager>.Instance.towerLv4,
			Singleton<SettingsManager>.Instance.towerLv5,
			Singleton<SettingsManager>.Instance.towerLv6,
			Singleton<SettingsManager>.Instance.towerLv7,
			Singleton<SettingsManager>.Instance.towerLv8,
			Singleton<SettingsManager>.Instance.towerLv9,
			Singleton<SettingsManager>.Instance.towerLv10,
		};

		int length = heightDiff.GetLength (0);
		if(_towerLevel == 0)
		{
			_heightNeeded = heightDiff[0];
			return;
		}

		_heightNeeded = _preHeightNeeded;
		// Levels 1 to 9 add their table entry to the previous height. For example, a previous
		// height of 100 and a towerLv4 of 20 give level 3 a height of 120.
		if(_towerLevel < length)
		{
			_heightNeeded += heightDiff[_towerLevel];
		}
		else
		{
			// Past the table, the step grows per level: level 12 gives n = 3, so the height is the
			// previous height plus heightDiffBetweenCheckpoints plus three times
			// heightIncPerCheckpoint.
			int n = _towerLevel - length + 1;
			_heightNeeded += Singleton<SettingsManager>.Instance.heightDiffBetweenCheckpoints + n * Singleton<SettingsManager>.Instance.heightIncPerCheckpoint;
		}
	}
}
