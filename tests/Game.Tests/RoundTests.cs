/*
 * Plays whole rounds from the scene RoundScene builds, one fresh engine per test, and checks the
 * game's vars and managers after each move. Every test follows the same order: StartRound until a
 * brick has spawned, set an Input axis, advance frames, reset the axis, then read vars such as
 * Height, Score, Health, Mana and the combo counters. Some tests skip the input and call the
 * managers directly, or change settings and vars before or during the round.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
	public RoundTests()
	{
		Engine.Reset();
	}

	static T Var<T>(string name)
	{
		return RoundScene.Var<T>(name);
	}

	/// <summary>
	/// Holds the down axis until the brick is placed or destroyed, then releases it so the next
	/// spawned brick is not pushed down as well. The null check uses Unity's overloaded ==, so a
	/// destroyed brick also ends the wait. RunUntil gives up after its default 20 seconds.
	/// </summary>
	static void Drop(Brick brick)
	{
		Input.SetAxisRaw("Vertical", -1);
		RoundScene.RunUntil(() => brick == null || brick.placed);
		Input.SetAxisRaw("Vertical", 0);
	}

	[Fact]
	public void SpawnedBrickMovedAndDroppedLandsOnThePlatformAndRaisesHeightAndScore()
	{
		RoundScene.StartRound();
		Brick brick = RoundScene.brickManager.currentBrick;
		// Read before any move, so the asserts can compare the start (platform top at 2, score 20)
		// with the result after landing.
		float platformHeight = Var<float>("Height");
		int score = Var<int>("Score");

		Input.SetAxisRaw("Horizontal", 1);
		Engine.Frame();
		Input.SetAxisRaw("Horizontal", 0);
		// A single frame of right input is expected to move the brick to x 0.5.
		Assert.Equal(0.5f, brick.transform.position.x, 3);

		Drop(brick);
		Assert.True(brick.placed);
		Engine.RunSeconds(0.5f);
		Assert.Equal(2f, platformHeight, 3);
		Assert.Equal(2.75f, Var<float>("Height"), 2);
		Assert.Equal(20, score);
		// Landing the brick raises Score from 20 to 28.
		Assert.Equal(28, Var<int>("Score"));
	}

	[Fact]
	public void BrickFallingPastThePlatformCostsOneHealth()
	{
		RoundScene.StartRound();
		Brick brick = RoundScene.brickManager.currentBrick;
		int health = Var<int>("Health");

		Input.SetAxisRaw("Horizontal", 1);
		// Moves right until x reaches 8, well past the Bungalow's 8 wide box, so the drop misses
		// the platform. The wait is capped at 5 seconds.
		RoundScene.RunUntil(() => brick.transform.position.x >= 8, 5);
		Input.SetAxisRaw("Horizontal", 0);
		Input.SetAxisRaw("Vertical", -1);
		RoundScene.RunUntil(() => Var<int>("Health") < health);
		Input.SetAxisRaw("Vertical", 0);
		Engine.RunSeconds(1);

		Assert.Equal(health - 1, Var<int>("Health"));
		// Unity's == makes the destroyed brick compare equal to null.
		Assert.True(brick == null);
	}

	[Fact]
	public void ABrickThatAddsNeitherHeightNorWidthEndsTheComboAndKeepsTheRoundsBest()
	{
		RoundScene.StartRound();
		Brick brick = RoundScene.brickManager.currentBrick;
		float height = Var<float>("Height");
		ScoreManager score = Singleton<ScoreManager>.Instance;
		// A brick scores the height gained since it spawned, when the height was at most what it is now.
		Singleton<VarManager>.Instance.SetVar<float>("Height", height + 1);
		score.AddScoreForBrick(brick);
		Singleton<VarManager>.Instance.SetVar<float>("Height", height + 2);
		score.AddScoreForBrick(brick);
		// Two gains in a row give a combo of 2.
		Assert.Equal(2, Var<int>("MaxCombo"));

		// Height 0 is below the height at spawn, so this brick gains nothing. COMBO drops to 0,
		// but MaxCombo keeps the round's best of 2.
		Singleton<VarManager>.Instance.SetVar<float>("Height", 0);
		score.AddScoreForBrick(brick);
		Assert.Equal(0, Var<int>("COMBO"));
		Assert.Equal(2, Var<int>("MaxCombo"));
	}

	[Fact]
	public void GoldenBrickPaysMoreCoinsThanANormalOne()
	{
		RoundScene.StartRound();
		int coins = Var<int>("CoinsEarned");
		Drop(RoundScene.brickManager.currentBrick);
		Engine.RunSeconds(3);
		int normalCoins = Var<int>("CoinsEarned") - coins;

		RoundScene.RunUntil(() => RoundScene.brickManager.currentBrick != null);
		Brick golden = RoundScene.brickManager.currentBrick;
		// Forces the second brick into the golden state, with data 0, before it is dropped.
		golden.ChangeState("GOLDEN", new GoldenBrickStateData(0));
		coins = Var<int>("CoinsEarned");
		Drop(golden);
		Engine.RunSeconds(3);

		// A normal brick earns no coins, and a golden one earns exactly the number of coin objects
		// set in SettingsManager.
		Assert.Equal(0, normalCoins);
		Assert.Equal(Singleton<SettingsManager>.Instance.coinObjectsPerGoldenBrick, Var<int>("CoinsEarned") - coins);
	}

	[Fact]
	public void CastingAPowerUpSpendsOneMana()
	{
		RoundScene.StartRound();
		// Stabilize at level 0, so the power up can be spawned and cast.
		Singleton<VarManager>.Instance.SetVar<int>("UpgradableStabilize", 0);
		int mana = Var<int>("Mana");
		PowerUp stabilize = Singleton<PowerUpManager>.Instance.GetPowerUpById("UpgradableStabilize");
		GameObject floating = Singleton<PowerUpManager>.Instance.SpawnFloatingPowerup(stabilize);
		Engine.Frame();

		floating.SendMessage("OnTap", null, SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
		GameObject button = GameObject.Find("PowerupButtons").transform.GetChild(0).gameObject;
		// Tapping the floating power up only adds a button under PowerupButtons. Mana is spent
		// when that button is clicked.
		Assert.Equal(mana, Var<int>("Mana"));
		button.SendMessage("OnClick");
		Engine.Frame();

		Assert.Equal(mana - 1, Var<int>("Mana"));
		Assert.Equal(1f, Var<float>("UpgradableStabilize_Count_Total"));
	}

	[Fact]
	public void EnemyEventStartsAtItsHeight()
	{
		// Enemies come from the first tower level on (18 high): the first is sent at height 6 (18 less
		// 12) and casts from 10 (18 less 8). Only the large brick wizard has not been introduced.
		Singleton<SettingsManager>.Instance.enemyStartCheckpoint1 = 0;
		RoundScene.StartRound();
		Drop(RoundScene.brickManager.currentBrick);
		Assert.Equal("GAME", Singleton<StateManager>.Instance.state);
		foreach (Enemy enemy in Singleton<EnemyManager>.Instance.enemies)
		{
			Singleton<VarManager>.Instance.SetVar<bool>(enemy.id + "INTRODUCTION_SHOWN", enemy.id != "EnemyLarge");
		}
		// The ledge has a default unit box, so at y 5 its top is 5.5, below the send height of 6,
		// and no enemy comes. Moving it to y 6 puts its top at 6.5, past the threshold.
		GameObject ledge = RoundScene.Make("Ledge", typeof(BoxCollider), typeof(Platform));
		ledge.transform.position = new Vector3(20, 5, 5);
		Engine.RunFrames(2);
		Assert.Equal(5.5f, Var<float>("Height"));
		Assert.Null(Singleton<EnemyManager>.Instance.currentEnemy);

		ledge.transform.position = new Vector3(20, 6, 5);
		Engine.RunFrames(2);

		InGameEvent inGameEvent = Singleton<EnemyManager>.Instance.currentEnemy;
		Assert.Equal("EnemyLarge", inGameEvent.enemy.id);
		// The event height is 10, the cast height from the comment above.
		Assert.Equal(10f, inGameEvent.eventHeight);
		Assert.Equal(14f, GameObject.Find("Enemy EnemyLarge").transform.position.y, 2);
		Assert.Equal(1, Var<int>("EnemyLarge_Count"));
	}
}
