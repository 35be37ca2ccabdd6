/*
 * Counts up the coin reward on a checkpoint message panel. It starts hidden far to the left and
 * slides in when StartMoveIn is called. Once in place, it tweens a counter from 0 to 1 that adds
 * coins to CoinsEarned step by step. Coin loop effect events bracket the count, and destroying the
 * generator early credits any coins still owed.
 */
using UnityEngine;
using System.Collections;

public class CheckpointCoinGenerator : MonoBehaviour
{
    private const float _GENERATION_TIME = 1f;
	private const float _OFFSET_X_HIDDEN = -5000f;
	
	private UILabel _uiLabel;
	private int _coinsToGenerate;
	private int _coinsGenerated;

	public float moveInTime = .4f;

	/// <summary>
	/// Shifts the object 5000 units left. StartMoveIn relies on this having run, because it tweens
	/// x back by adding the same amount.
	/// </summary>
	private void Start()
	{
		_uiLabel = gameObject.GetComponentInChildren<UILabel>();
		_uiLabel.text = "0";
		Vector3 pos = transform.localPosition;
		pos.x += _OFFSET_X_HIDDEN;
		transform.localPosition = pos;
	}

	/// <summary>
	/// Stops a count that is still running and credits the coins not yet counted at once. For
	/// example, 20 to generate with 12 counted adds 8.
	/// </summary>
	private void OnDestroy()
	{
		iTween.Stop(gameObject);
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.STOP_COIN_LOOP, null, 0));
		}
		_CheckCoinsLeft();
	}

	private void _CheckCoinsLeft()
	{
		int remaining = _coinsToGenerate - _coinsGenerated;
		if (remaining > 0 && Singleton<VarManager>.exists)
		{
			Singleton<VarManager>.Instance.AddToVar<int>("CoinsEarned", remaining);
		}
	}

	public void StartMoveIn()
	{
		Hashtable hash = new Hashtable();
		hash.Add("time", moveInTime);
		hash.Add("islocal", true);
		hash.Add("delay", .1f);
		hash.Add("x", transform.localPosition.x - _OFFSET_X_HIDDEN);
		hash.Add("easeType", "easeInOutQuad");
		hash.Add("onstart", "_HandleMoveInStared");
		hash.Add("onstarttetarget", gameObject);
		hash.Add("oncomplete", "_StartCoinsGeneration");
		hash.Add("oncompletetarget", gameObject);

		iTween.MoveTo(gameObject, hash);
		// Starts the coin loop after 0.1 s, matching the tween delay.
		Invoke("_CoinGenerationStart", .1f);
	}

	private void _HandleMoveInStared()
	{
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.SHOW_DRIFTING_MESSAGE, null, 0));
	}

	/// <summary>
	/// Runs after the slide-in completes. The reward is doubled when ItemDoubleCoin is above zero,
	/// and counting starts after 0.5 s.
	/// </summary>
	private void _StartCoinsGeneration()
	{
		_coinsToGenerate = Singleton<TowerLevelManager>.Instance.GetCurrentCoinReward();

		_coinsGenerated = 0;

		if (Singleton<VarManager>.Instance.HasVar("ItemDoubleCoin") && Singleton<VarManager>.Instance.GetVar<int>("ItemDoubleCoin") > 0)
		{			
			_coinsToGenerate *= 2;
		}

		Hashtable hash = new Hashtable();
		hash.Add("from", 0);
		hash.Add("to", 1);
		hash.Add("time", _GENERATION_TIME);
		hash.Add("delay", .5f);
		hash.Add("onupdate", "_CoinGenerationUpdate");
		hash.Add("oncomplete", "_CoinGenerationComplete");

		iTween.ValueTo(gameObject, hash);
	}

	private void _CoinGenerationStart()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.START_COIN_LOOP, null, 0));
	}

	/// <summary>
	/// Each frame the running total is ceil(val times bricks of the last tower level times
	/// coinCheckpoint), and only the increase since the previous frame is added. For example, 40
	/// bricks and 0.5 at val 0.5 give 10.
	/// </summary>
	private void _CoinGenerationUpdate(float val)
	{
		int prevCoinsGenerated = _coinsGenerated;
		_coinsGenerated = (int)Mathf.Ceil(val * Singleton<BrickManager>.Instance.brickCountOfLastTowerLevel * Singleton<SettingsManager>.Instance.coinCheckpoint);
		int delta = _coinsGenerated - prevCoinsGenerated;

		_uiLabel.text = _coinsGenerated.ToString();

		if (delta > 0)
		{
			Singleton<VarManager>.Instance.AddToVar<int>("CoinsEarned", delta);
		}
	}

	private void _CoinGenerationComplete()
	{
        Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.STOP_COIN_LOOP, EffectEvent.NATURAL, 0));
	}
}
