/*
 * One level of a world: on completion, DoLevelUp sets each effect to its target, adds coinsReward
 * to both the Coins and CoinsEarnedForLevelUp variables, and logs and posts the coin change.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldLevel : DataItem {
	private int _levelValue;
	private int _coinsReward;
	private List<VarTarget> _effects;
	
	/// <summary>
	/// Sum of the levelValue of the levels before this one, set by the World constructor.
	/// </summary>
	public int startValue;
	
	public WorldLevel(string idIn, int levelValueIn, int coinsRewardIn,  List<VarTarget> effectsIn = null) : base(idIn) {
		_levelValue = levelValueIn;
		_effects = effectsIn;
		_coinsReward = coinsRewardIn;
	}
	
	public int levelValue {
		get {
			return _levelValue;
		}
	}
	
	public int coinsReward {
		get {
			return _coinsReward;
		}
	}
	
	public List<VarTarget> effects {
		get {
			return _effects;
		}
	}
	
	public void DoLevelUp() {
		if (_effects != null) {
			foreach (VarTarget var in _effects) {
				var.SetToTarget();
			}
		}

        Singleton<VarManager>.Instance.AddToVar<int>("CoinsEarnedForLevelUp", coinsReward);
        Singleton<VarManager>.Instance.AddToVar<int>("Coins", coinsReward);

        // Logged after the addition, so the reported balance already includes the reward.
        Singleton<LogUtil>.Instance.SaveGoldChangeInfo("WorldLevelUp", coinsReward, Singleton<VarManager>.Instance.GetVar<int>("Coins"));
        Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
	}
	
	public string GetName() {
		return Singleton<LanguageManager>.Instance.GetById(id);
	}
}
