/*
 * Level record: an index, the value needed to pass the level and its coin reward, all fixed at
 * construction, plus a settable startValue. GetName looks up the localized text for id.
 */
using UnityEngine;

public class WizardLevel : DataItem
{
	private int _levelValue;
	private int _coinsReward;
	private int _levelIndex;

	public int startValue;

	public WizardLevel(int levelIndexIn, string levelIdIn, int levelValueIn, int coinsRewardIn):base(levelIdIn)
	{
		_levelValue = levelValueIn;
		_coinsReward = coinsRewardIn;
		_levelIndex = levelIndexIn;
	}
	
	public int levelIndex
	{
		get {return _levelIndex; }
	}

	public int levelValue
	{
		get {return _levelValue; }
	}

	public int coinsReward
	{
		get {return _coinsReward; }
	}
	
	public string GetName()
	{
		return Singleton<LanguageManager>.Instance.GetById(id);
	}
}
