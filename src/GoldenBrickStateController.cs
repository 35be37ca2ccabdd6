/*
 * Pays a golden brick coins by its gem level and raises GOLDEN_MULTIPLIER each time one lands. The
 * level from GoldenBrickStateData, clamped to 0..LEVEL_RUBY, picks both the landing clip and the
 * coin setting. HandleCollision raises the multiplier before calling the base, so the coins it
 * pays already use the new value.
 */
using UnityEngine;

/// <summary>
/// A golden brick shines and pays coins by its gem level when it lands. Golden bricks landed in one
/// game raise GOLDEN_MULTIPLIER, up to maxGoldenBrickMultiplier, which multiplies their coins.
/// </summary>
public class GoldenBrickStateController : BrickStateController
{
	public const int LEVEL_RUBY = 3;

	private static readonly string[] _HIT_ANIMATIONS = { "hitGolden", "hitEmerald", "hitSaphire", "hitRuby" };

	private int _level
	{
		get
		{
			GoldenBrickStateData data = _stateData as GoldenBrickStateData;
			// Clamping keeps the index inside both four-entry arrays, and without golden data the
			// brick counts as gold.
			return data != null ? Mathf.Clamp(data.level, 0, LEVEL_RUBY) : 0;
		}
	}

	public override int coinsWorth
	{
		get
		{
			int[] coins = {
				Singleton<SettingsManager>.Instance.coinObjectsPerGoldenBrick,
				Singleton<SettingsManager>.Instance.coinObjectsPerEmeraldBrick,
				Singleton<SettingsManager>.Instance.coinObjectsPerSaphireBrick,
				Singleton<SettingsManager>.Instance.coinObjectsPerRubyBrick
			};
			return coins[_level] * Mathf.Max(1, Singleton<VarManager>.Instance.GetVar<int>("GOLDEN_MULTIPLIER"));
		}
	}

	protected override string _hitAnimation
	{
		get { return _HIT_ANIMATIONS[_level]; }
	}

	public override void HandleCollision(BrickCollider brickCollider)
	{
		// Starting from 0, the first golden brick sets 1 and pays ×1, the second sets 2 and pays
		// ×2, and so on up to the settings cap.
		int multiplier = Mathf.Min(Singleton<VarManager>.Instance.GetVar<int>("GOLDEN_MULTIPLIER") + 1, Singleton<SettingsManager>.Instance.maxGoldenBrickMultiplier);
		Singleton<VarManager>.Instance.SetVar<int>("GOLDEN_MULTIPLIER", multiplier);
		if (multiplier > 1 && Camera.main != null)
		{
			GoldenMultiplier label = Singleton<ResourceManager>.Instance.InstantiateByName("GOLDEN_MULTIPLIER").GetComponent<GoldenMultiplier>();
			if (label != null)
			{
				label.multiplier = multiplier;
				label.position = Camera.main.WorldToScreenPoint(transform.position);
			}
		}
		base.HandleCollision(brickCollider);
	}
}
