/*
 * Computes what a task pays: a Diamond count from the task level, one randomly chosen item, and a
 * daily sign coin bonus. InitReward first updates the stored day stamp and sign streak level in
 * VarManager. Only then does it read that level and roll the coin amount, so the bonus matches
 * today's streak.
 */
using System;
using UnityEngine;

public class TaskReward
{
	private readonly string[] _propsSpriteName = { "BeginDash", "MoreScore", "RagePotion"};
	private readonly string[] _propsVarName = { "ItemBeginDash", "ItemMoreScore", "ItemRagePotion"};
	private readonly Vector2[] _propSpriteWH = {
		new Vector2(40, 60), new Vector2(50, 50), new Vector2(60, 60)
	};
	
    /// <summary>
    /// signCoinReward is indexed by streak level 1 to 4. Level 5 instead draws from valueReward5,
    /// using the cumulative cut-offs out of 10000 in probailitySignReward5.
    /// </summary>
    public readonly int[] signCoinReward = { 0, 200, 300, 400, 500, 10000 };
    public readonly int[] probailitySignReward5 = { 5, 50, 200, 400, 800, 1300, 2800, 5300, 8800, 9400, 10000 };
    public readonly int[] valueReward5 = { 10000, 2000, 1500, 1300, 1200, 1100, 1000, 900, 800, 700, 600 };
    
    public int realSignCoinReward;
	
	
	public bool refreshPlayTime;
	
	public int signRewardLevel;
	
	public int reward1PotionCount;
	public string reward2SpriteName = string.Empty;
	public Vector2 reward2SpriteWH = Vector2.zero;
	public string reward2VarName = string.Empty;
	public int reward2Count = 1;
	public bool doingSignReward = false;
	
	public string levelText = string.Empty;
	
	public TaskReward()
	{
	}
	
	public void InitReward(int taskLevel)
	{
		// A level other than 0, 1 or 2 leaves levelText and reward1PotionCount as they were.
		switch(taskLevel)
		{
			case 0: 
				levelText = "简单";
				reward1PotionCount = 1;
				break;
				
			case 1:
				levelText = "中等";
				reward1PotionCount = 2;
				break;
			
			case 2:
				levelText = "困难";
				reward1PotionCount = 3;
				break;
		}
		
		int index = UnityEngine.Random.Range(0, _propsSpriteName.Length);
		reward2SpriteName = _propsSpriteName[index];
		reward2VarName = _propsVarName[index];
		reward2SpriteWH = _propSpriteWH[index];
		
		int timeStamp = Singleton<VarManager>.Instance.GetVar<int>("TASK_REFRESH_TIME_STAMP");
		_UpdatePlayTime(timeStamp);
		
		signRewardLevel = Singleton<VarManager>.Instance.GetVar<int>("TASK_SIGN_REWARD_LEVEL");
		realSignCoinReward = _GetRealSignCoinReward();
	}
	
	private int _GetRealSignCoinReward()
	{
		if (signRewardLevel >= 1 && signRewardLevel <= 4) {
			return signCoinReward[signRewardLevel];
		} 
		
		// Draws 1 to 10000 and returns the value at the first cut-off not below the draw. A draw
		// of 100 passes 5 and 50, stops at 200 and pays 1500. The last cut-off is 10000, so every
		// draw matches.
		if (signRewardLevel == 5) {
			int val = UnityEngine.Random.Range(1, 10001);
			for (int i = 0; i < probailitySignReward5.Length; i++) {
				if (val <= probailitySignReward5[i]) {
					return valueReward5[i];
				}
			}
		} 
		return 0;
	}

    /// <summary>
    /// Compares today's day count from NETools with the stored one. The same day changes nothing.
    /// The next day advances the streak level and clears the day's sign flag. Any other gap resets
    /// the level to 1. A stored stamp of zero or less counts as first play, which advances the
    /// level without touching the sign flag.
    /// </summary>
    private void _UpdatePlayTime(int prevStamp)
    {
    	if (prevStamp <= 0) {
    		_UpdateSignRewardLevel();
			Singleton<VarManager>.Instance.SetVar<int>("TASK_REFRESH_TIME_STAMP", 
				NETools.GetTimeStamp(DateTime.Now).Days);
			refreshPlayTime = true;
    	} else {
    		TimeSpan timeStamp = NETools.GetTimeStamp(DateTime.Now);
	    	int timeOffset = timeStamp.Days - prevStamp;
	    	switch(timeOffset) {
		    	case 0: //today have played
		    		refreshPlayTime = false;
		    		break;
		    		
		    	case 1: // play next time
		    		_UpdateSignRewardLevel();
					Singleton<VarManager>.Instance.SetVar<int>("TASK_REFRESH_TIME_STAMP", timeStamp.Days);
					refreshPlayTime = true;
					Singleton<VarManager>.Instance.SetVar<bool>("TASK_TODAY_SIGN", false);
		    		break;
		    		
		    	default:
					Singleton<VarManager>.Instance.SetVar<int>("TASK_REFRESH_TIME_STAMP", timeStamp.Days);
					refreshPlayTime = true;
					Singleton<VarManager>.Instance.SetVar<int>("TASK_SIGN_REWARD_LEVEL", 1);
					Singleton<VarManager>.Instance.SetVar<bool>("TASK_TODAY_SIGN", false);
		    		break;
	    	}
    	}
    }
    
    private void _UpdateSignRewardLevel()
    {
    	int signRewardLevel = Singleton<VarManager>.Instance.GetVar<int>("TASK_SIGN_REWARD_LEVEL");
		signRewardLevel ++;
		// Level wraps from 5 back to 1.
		if (signRewardLevel > 5) {
			Singleton<VarManager>.Instance.SetVar<int>("TASK_SIGN_REWARD_LEVEL", 1);
		} else {
			Singleton<VarManager>.Instance.SetVar<int>("TASK_SIGN_REWARD_LEVEL", signRewardLevel);
		}
    }
}
