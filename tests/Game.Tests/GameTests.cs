/*
 * Runs the whole game end to end under xUnit. Each test resets the engine, gets its own temporary
 * save folder, boots from the Preloader scene until the state is MAIN, and then plays by raising
 * gestures, clicking objects found by name and pressing the back key. The game moves on through
 * Engine.Frame and Engine.RunSeconds, so RunUntil and the one-second wait after each click give
 * tweens, popups and state changes time to happen. The helpers build on each other: Boot, then
 * StartRound to get a brick, Drop to place or lose it, and EndRound to spend all Health and reach
 * BASK. Checks read the state, the singletons and the vars, and AssertNoException fails a test on
 * any logged exception.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test per job of the whole game, booted as the example boots it (its scenes, "Preloader",
/// frames until MAIN) and played by the player's input: gestures, clicks and the back key.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a reset engine and a
	/// folder named by a fresh GUID; saved progress from one test never reaches another.
	/// </summary>
	public GameTests()
	{
		Engine.Reset();
		Engine.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Removes the test's save folder and everything in it. The restore test depends on the folder
	/// outliving its first boot, which it does because this runs only once the test is over.
	/// </summary>
	public void Dispose()
	{
		if (Directory.Exists(Engine.persistentDataPath))
		{
			Directory.Delete(Engine.persistentDataPath, true);
		}
	}

	/// <summary>The job ran without an exception.</summary>
	static void AssertNoException()
	{
		// Finds the first log entry that starts with "Exception" and uses it as the failure
		// message, so a failing test shows the exception itself.
		string exception = Engine.log.Find(entry => entry.StartsWith("Exception"));
		Assert.True(exception == null, exception);
	}

	static string State { get { return Singleton<StateManager>.Instance.state; } }
	static VarManager Vars { get { return Singleton<VarManager>.Instance; } }

	/// <summary>
	/// Runs at most ceil(seconds / Engine.frameTime) frames and stops early once the condition
	/// holds; with a frame time of 0.02, the default 30 seconds gives 1500 frames. The condition is
	/// tested once more after the loop, so one that first holds on the last frame still counts.
	/// </summary>
	static bool RunUntil(Func<bool> condition, float seconds = 30)
	{
		for (int frames = Mathf.CeilToInt(seconds / Engine.frameTime); frames > 0 && !condition(); frames--)
		{
			Engine.Frame();
		}
		return condition();
	}

	/// <summary>Boots as the example does; a returning player has done the first world's tutorials.</summary>
	static void Boot(bool returning = false)
	{
		Scenes.Register();
		Application.LoadLevel("Preloader");
		// exists is checked first, so State is read only once the StateManager singleton is there.
		Assert.True(RunUntil(() => Singleton<StateManager>.exists && State == "MAIN"));
		// The tutorial vars are set only after MAIN is reached, so the boot itself still runs as a
		// first launch, quality popup included. Rounds started afterwards skip those tutorials.
		if (returning)
		{
			foreach (string tutorial in new[] { TutorialName.CONTROLS, TutorialName.MANA, TutorialName.MISSIONS })
			{
				Vars.SetVar<bool>(tutorial, true);
			}
		}
		Engine.RunSeconds(1);
	}

	static void Click(string name)
	{
		// The object's name becomes the failure message when the click is not handled.
		Assert.True(UICamera.Click(GameObject.Find(name)), name);
		Engine.RunSeconds(1);
	}

	/// <summary>From the main screen into the world select, then into a round of the world shown.</summary>
	static void StartRound()
	{
		// The infinite button opens the world select and sets the game type to INFINITE; Start
		// then plays the world that is shown.
		Click("InfiniteButton");
		Assert.Equal(GameType.INFINITE, Singleton<GameManager>.Instance.gameType);
		Click("StartButton");
		Assert.True(RunUntil(() => Singleton<BrickManager>.Instance.currentBrick != null));
	}

	/// <summary>Drags the current brick down until it lands or falls.</summary>
	static void Drop(float dx = 0)
	{
		// The brick is held before dragging so the wait below can tell when this brick is done,
		// even after a new one has taken its place.
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		Vector2 center = new Vector2(Screen.width / 2, Screen.height / 2);
		// The drag starts at the screen centre, moves dx sideways and then 100 down; a large dx,
		// such as 600 or -600, steers the brick off the tower so that it falls.
		FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Started);
		FingerGestures.RaiseDrag(center, new Vector2(dx, 0), ContinuousGesturePhase.Updated);
		FingerGestures.RaiseDrag(center, new Vector2(dx, -100), ContinuousGesturePhase.Updated);
		// A destroyed brick compares equal to null (the undo tests rely on the same thing), so
		// losing the brick ends the wait just as placing it does.
		Assert.True(RunUntil(() => brick == null || brick.placed || Singleton<BrickManager>.Instance.currentBrick != brick));
		FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Ended);
		Engine.RunSeconds(1);
	}

	/// <summary>Bricks steered off the tower until Health runs out; the round ends with its roof.</summary>
	static void EndRound()
	{
		// Each brick that falls costs one Health, as the round test shows, so this loop ends after
		// as many drops as there is Health.
		while (Vars.GetVar<int>("Health") > 0)
		{
			Drop(-600);
		}
		// With the tutorials done, a continue for diamonds is offered first.
		Click("EndGameButton");
		// The end button moves to PLACE_ROOF at once; BASK follows after the roof has been placed.
		Assert.Equal("PLACE_ROOF", State);
		Assert.True(RunUntil(() => State == "BASK"));
		Engine.RunSeconds(2);
	}

	[Fact]
	public void BootRunsEveryInitCommandAndGoesFromStartToMain()
	{
		Boot();
		Assert.True(Singleton<GameManager>.Instance.started);
		Assert.Equal("MAIN", State);
		Assert.Equal(GameType.MAIN, Singleton<GameManager>.Instance.gameType);
		Assert.Equal("WORLD_1", Singleton<WorldManager>.Instance.currentWorld.id);
		// A first launch asks for the graphics quality once.
		Assert.Equal(1, Singleton<PopupManager>.Instance.openPopupCount);
		Assert.True(Vars.GetVar<bool>("QUALITY_POPUP_SHOWN"));
		Assert.False(string.IsNullOrEmpty(Vars.GetVar<string>("NICKNAME")));
		AssertNoException();
	}

	[Fact]
	public void SwipesSelectTheNextAndPreviousWorldAndStartPlaysTheShownOne()
	{
		Boot(true);
		// A level on the first world is what unlocks WORLD_2, as the missions test shows.
		Vars.SetVar<int>("WORLD_1", 1);
		Click("CloseButton");
		Click("InfiniteButton");
		// The world select opens on the world just unlocked.
		Assert.Equal("MAIN", State);
		Assert.Equal("WORLD_2", Singleton<WorldManager>.Instance.currentWorld.id);
		Assert.True(RunUntil(() => Singleton<WorldManager>.Instance.currentWorld.unlockShown));

		// A swipe to the right shows the previous world and a swipe to the left shows the next
		// one.
		FingerGestures.RaiseSwipe(Vector2.zero, FingerGestures.SwipeDirection.Right);
		Engine.RunSeconds(1);
		Assert.Equal("WORLD_1", Singleton<WorldManager>.Instance.currentWorld.id);
		FingerGestures.RaiseSwipe(Vector2.zero, FingerGestures.SwipeDirection.Left);
		Engine.RunSeconds(1);
		Assert.Equal("WORLD_2", Singleton<WorldManager>.Instance.currentWorld.id);
		Click("PrevButton");
		Assert.Equal("WORLD_1", Singleton<WorldManager>.Instance.currentWorld.id);

		Click("StartButton");
		Assert.Equal("INTRO", State);
		Assert.True(RunUntil(() => Singleton<BrickManager>.Instance.currentBrick != null));
		// The state is INTRO until a brick is there; after the first drop it is GAME.
		Drop();
		Assert.Equal("GAME", State);
		AssertNoException();
	}

	[Fact]
	public void ARoundStacksBricksLosesHealthForFallenOnesAndEndsWithTheRoofAndItsCoins()
	{
		Boot(true);
		Click("CloseButton");
		StartRound();
		float height = Vars.GetVar<float>("Height");
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		float angle = brick.transform.eulerAngles.z;
		// A tap turns the current brick, and a single frame is enough for its z angle to change.
		FingerGestures.RaiseTap(Vector2.zero);
		Engine.Frame();
		Assert.NotEqual(angle, brick.transform.eulerAngles.z);

		Drop();
		Assert.True(brick.placed);
		Assert.Equal("GAME", State);
		Assert.True(Vars.GetVar<float>("Height") > height);
		Assert.True(Vars.GetVar<int>("Score") > 0);
		int health = Vars.GetVar<int>("Health");
		// Steered 600 pixels to the side, the brick misses the tower and costs exactly one Health.
		Drop(600);
		Assert.Equal(health - 1, Vars.GetVar<int>("Health"));

		EndRound();
		Assert.Equal(Vars.GetVar<int>("NEW_SCORE_IN_GAME").ToString(), GameObject.Find("ScoreLabel").GetComponent<UILabel>().text);
		Assert.True(Vars.GetVar<int>("CoinsEarned") > 0);
		// The save folder is new, so the player has no coins before the round, and the coins held
		// equal the coins earned.
		Assert.Equal(Vars.GetVar<int>("CoinsEarned"), Vars.GetVar<int>("Coins"));
		Assert.True(Vars.GetVar<int>("NEW_SCORE") > 0);
		Assert.Equal(Vars.GetVar<int>("NEW_SCORE_IN_GAME"), Vars.GetVar<int>("NEW_SCORE"));
		AssertNoException();
	}

	[Fact]
	public void TheEndOfARoundSharesTheTowerInTheSharePopup()
	{
		Boot(true);
		Click("CloseButton");
		StartRound();
		EndRound();
		Click("ShareButton");
		Assert.True(RunUntil(() => GameObject.Find("Share(Clone)") != null));
		// Opening the share popup counts one shared tower; NoButton closes it and leaves the state
		// at BASK.
		Assert.Equal(1, Vars.GetVar<int>("TowersShared"));
		Click("NoButton");
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		Assert.Equal("BASK", State);
		AssertNoException();
	}

	[Fact]
	public void TheBackKeyPausesARoundResumeGoesOnQuitLeavesAndOnTheMenuItQuits()
	{
		Boot(true);
		Click("CloseButton");
		StartRound();
		Drop();
		Input.SetKeyDown(KeyCode.Escape);
		Engine.RunSeconds(1);
		Assert.Equal("PAUSE", State);
		Assert.True(Singleton<GameManager>.Instance.paused);
		// A paused round stops time; Engine.RunSeconds still runs frames, so menu clicks keep
		// working.
		Assert.Equal(0, Time.timeScale);
		Click("ResumeButton");
		Assert.Equal("GAME", State);
		Assert.False(Singleton<GameManager>.Instance.paused);
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);

		// The second pause is left by Quit, which takes the game back to MAIN and unpauses it.
		Input.SetKeyDown(KeyCode.Escape);
		Engine.RunSeconds(1);
		Click("QuitButton");
		Assert.True(RunUntil(() => State == "MAIN"));
		Assert.False(Singleton<GameManager>.Instance.paused);
		AssertNoException();
		// On the menu the back key asks the application to quit instead of pausing, and one frame
		// is enough for that.
		Input.SetKeyDown(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Engine.quitRequested);
		AssertNoException();
	}

	[Fact]
	public void ProgressIsSavedAndRestoredWhenTheGameStartsAgain()
	{
		Boot(true);
		Click("CloseButton");
		StartRound();
		EndRound();
		int coins = Vars.GetVar<int>("Coins"), best = Vars.GetVar<int>("NEW_SCORE");
		Assert.True(coins > 0);

		// The program ends on the round's end screen, after the best score was set there.
		string folder = Engine.persistentDataPath;
		// The same folder is kept across the reset, so the second boot loads what the first run
		// saved.
		Engine.Reset();
		Engine.persistentDataPath = folder;
		// Booted as a first-time player, so any tutorial var that is true here comes from the save
		// alone.
		Boot();
		Assert.Equal(coins, Vars.GetVar<int>("Coins"));
		Assert.Equal(best, Vars.GetVar<int>("NEW_SCORE"));
		Assert.True(Vars.GetVar<bool>(TutorialName.MISSIONS));
		// The quality question is asked on the first launch only.
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
	}

	[Fact]
	public void EndlessModeIsEnteredAndLeftAndItsRoundGoesOnForDiamondsWhenHealthRunsOut()
	{
		Boot(true);
		// Diamonds the player has won before.
		Vars.SetVar<int>("Diamond", 5);
		Click("CloseButton");
		Click("InfiniteButton");
		Assert.Equal(GameType.INFINITE, Singleton<GameManager>.Instance.gameType);
		Click("InfiniteBackButton");
		Assert.Equal(GameType.MAIN, Singleton<GameManager>.Instance.gameType);
		// Leaving endless mode removes the world select together with its Start button.
		Assert.Null(GameObject.Find("StartButton"));

		StartRound();
		while (Vars.GetVar<int>("Health") > 0)
		{
			Drop(-600);
		}
		// With no Health left in endless mode, the round does not end: it stays in GAME and pauses
		// to offer a continue.
		Assert.Equal("GAME", State);
		Assert.True(Singleton<GameManager>.Instance.paused);
		Click("ContinueForDiamondsButton");
		Assert.Equal("TERMINATING", State);
		// The continue costs one diamond (5 down to 4) and moves the round on to TERMINATING.
		Assert.Equal(4, Vars.GetVar<int>("Diamond"));
		Assert.False(Singleton<GameManager>.Instance.paused);
		// The rescue stage's bricks may reach the first checkpoint, whose energy prolongs the stage.
		Assert.True(RunUntil(() => State == "GAME", 60));
		AssertNoException();
	}

	[Fact]
	public void AHighTowerBringsEnemiesAndPowerUpsCastWithManaAndTheEnergyStarStartsTheRewardStage()
	{
		Boot(true);
		// The golden magic, bought in the shop.
		Vars.SetVar<int>("UpgradableGoldenBricks", 1);
		Click("CloseButton");
		StartRound();
		string enemy = null, ended = null;
		// Both listeners store the event's data, so the test can check that the event which ended
		// is the one that started, with "_End" added.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.INGAME_EVENT_STARTED, e => enemy = (string) e.data);
		// The event ends only once the enemy's spell has run.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.INGAME_EVENT_ENDED, e => ended = (string) e.data);
		Brick golden = null;
		// Up to 80 bricks are dropped; the loop stops early once the enemy event has ended and a
		// golden brick has been cast.
		for (int bricks = 0; bricks < 80 && (ended == null || golden == null); bricks++)
		{
			FloatingPowerUp floating = UnityEngine.Object.FindObjectOfType<FloatingPowerUp>();
			if (floating != null && golden == null)
			{
				// The power-up's world position is turned into a screen point so that the tap
				// lands on it.
				FingerGestures.RaiseTap(Camera.main.WorldToScreenPoint(floating.transform.position));
				Engine.RunSeconds(1);
				// The magic's button is a spawned copy, hence the "(Clone)" suffix; it exists only
				// when the golden magic can be offered.
				GameObject button = GameObject.Find("GoldenBricksButton(Clone)");
				if (button != null)
				{
					int mana = Vars.GetVar<int>("Mana");
					Click("GoldenBricksButton(Clone)");
					Assert.Equal(mana - 1, Vars.GetVar<int>("Mana"));
					golden = Singleton<BrickManager>.Instance.currentBrick;
					// Casting costs one Mana and turns the next brick golden; it is held so the
					// loop stops looking for power-ups.
					Assert.Equal("GOLDEN", golden.state);
				}
			}
			Drop();
		}
		Assert.NotNull(golden);
		Assert.Equal(enemy + "_End", ended);
		Assert.True(Vars.GetVar<int>("TowerLevel") >= Singleton<SettingsManager>.Instance.enemyStartCheckpoint1);

		Assert.True(Singleton<RewardStage>.Instance.canEnterStage);
		// Retries the click on every frame until the energy star button has appeared and takes the
		// click.
		Assert.True(RunUntil(() => UICamera.Click(GameObject.Find("EnergyStarButton"))));
		Assert.True(Singleton<RewardStage>.Instance.inStage);
		// The reward stage ends by itself within 60 seconds and play goes back to GAME.
		Assert.True(RunUntil(() => !Singleton<RewardStage>.Instance.inStage, 60));
		Assert.Equal("GAME", State);
		AssertNoException();
	}

	[Fact]
	public void MissionsFinishOnTheMissionUpdateScreenAndTheirBricksUnlockTheNextWorld()
	{
		Boot(true);
		Click("CloseButton");
		Click("InfiniteButton");
		World next = Singleton<WorldManager>.Instance.GetWorldByName("WORLD_2");
		Assert.False(next.unlocked);
		// At most 8 rounds; the loop stops as soon as WORLD_2 unlocks.
		for (int round = 0; round < 8 && !next.unlocked; round++)
		{
			Click("StartButton");
			Assert.True(RunUntil(() => Singleton<BrickManager>.Instance.currentBrick != null));
			// The first three rounds build high enough to earn 50 coins; five rounds are played.
			while (round < 3 && Vars.GetVar<int>("CoinsEarned") < 50)
			{
				Drop();
			}
			EndRound();
			// The brick count is read before Continue, because the mission update screen that
			// follows is where a finished mission adds its bricks.
			int bricks = Vars.GetVar<int>("WORLD_1BricksEarned");
			Click("ContinueButton");
			Assert.True(RunUntil(() => State == "MAIN"));
			// Only the first round is checked: its missions are worth three bricks.
			Assert.True(round != 0 || Vars.GetVar<int>("WORLD_1BricksEarned") == bricks + 3);
		}
		// The fifth brick levels the world up.
		Assert.Equal(1, Vars.GetVar<int>("WORLD_1"));
		// The scene's achievement manager registered the achievements at boot; the level up is one.
		Assert.Contains(Social.reported, r => r.Key == "COMPLETE_WORLD_1_1");
		// GameObject.Find takes a path here, so it is the NextButton under the level-up popup that
		// gets clicked.
		Click("LevelUp(Clone)/NextButton");
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		Assert.True(next.unlocked);
		AssertNoException();
	}

	/// <summary>Waits, as a player reads it, until the tutorial's bubble has opened.</summary>
	static void WaitForBubble()
	{
		// The bubble counts as open once its scale has reached one, after its opening animation.
		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType<TextBubble>() != null && UnityEngine.Object.FindObjectOfType<TextBubble>().transform.localScale == Vector3.one));
	}

	static void Tap()
	{
		// A tap at the screen centre moves the tutorial on to its next panel.
		FingerGestures.RaiseTap(new Vector2(Screen.width / 2, Screen.height / 2));
		Engine.RunSeconds(1);
	}

	[Fact]
	public void ANewPlayerIsTaughtTheControlsBeforeTheFirstRound()
	{
		Boot();
		Click("CloseButton");
		Click("InfiniteButton");
		Assert.Equal("INTRO", State);
		Assert.Equal(TutorialName.CONTROLS, Singleton<TutorialsManager>.Instance.currentTutorial.id);
		// The brick the tutorial lays on the house rests where it was laid.
		Engine.RunSeconds(1);
		// The tutorial's brick must be placed and lie within 0.01 of the height given here.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Brick>(), b => b.placed && Mathf.Abs(b.transform.position.y - 8.18f) < 0.01f);
		// Nothing has been finished yet, so no missions wait for the mission update screen.
		Assert.Empty(Singleton<MissionManager>.Instance.GetMissionsToFinish("WORLD_1"));
		// Three panels, then the helper casts a brick to move both ways, turn twice and drop.
		for (int panel = 0; panel < 3; panel++)
		{
			WaitForBubble();
			Tap();
		}
		WaitForBubble();
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		Vector2 center = new Vector2(Screen.width / 2, Screen.height / 2);
		// Each drag goes only sideways and then ends, so the brick is moved right and then left
		// without being dropped.
		foreach (float dx in new[] { 100f, -100f })
		{
			FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Started);
			FingerGestures.RaiseDrag(center, new Vector2(dx, 0), ContinuousGesturePhase.Updated);
			FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Ended);
			Engine.RunSeconds(1);
		}
		WaitForBubble();
		Tap();
		Tap();
		WaitForBubble();
		Drop();
		Assert.True(brick.placed);
		// A panel, then a brick to lose off the tower, then the health and last panels.
		WaitForBubble();
		Tap();
		Assert.True(RunUntil(() => Singleton<BrickManager>.Instance.currentBrick != null));
		// Losing this brick is part of the lesson; it leads to the panels about Health.
		Drop(600);
		WaitForBubble();
		Tap();
		WaitForBubble();
		Tap();
		Assert.True(RunUntil(() => State == "GAME"));
		Assert.True(Vars.GetVar<bool>(TutorialName.CONTROLS));
		// Health is back at the start value once the tutorial is over, even though a brick was
		// lost during it.
		Assert.Equal(Singleton<SettingsManager>.Instance.startHealth, Vars.GetVar<int>("Health"));
		AssertNoException();
	}

	[Fact]
	public void TheManaTutorialTeachesTheUndoThatZapsTheHighestBrickForAMana()
	{
		Boot();
		Vars.SetVar<bool>(TutorialName.CONTROLS, true);
		Click("CloseButton");
		Click("InfiniteButton");
		Click("StartButton");
		Assert.Equal(TutorialName.MANA, Singleton<TutorialsManager>.Instance.currentTutorial.id);
		// The brick the tutorial laid, held so that the undo can be seen to remove it.
		Brick placed = Singleton<BrickManager>.Instance.bricks.Find(brick => brick.placed);
		for (int panel = 0; panel < 2; panel++)
		{
			WaitForBubble();
			Tap();
		}
		WaitForBubble();
		// The third panel waits for the undo: the tutorial's brick goes for one Mana.
		int mana = Vars.GetVar<int>("Mana");
		Click("Undo Button");
		// A destroyed object compares equal to null, so this shows the undo removed the tutorial's
		// brick.
		Assert.True(placed == null);
		Assert.Equal(mana - 1, Vars.GetVar<int>("Mana"));
		Assert.Equal(1, Vars.GetVar<int>("UndoUsed"));
		for (int panel = 0; panel < 2; panel++)
		{
			WaitForBubble();
			Tap();
		}
		Assert.True(RunUntil(() => State == "GAME"));
		Assert.True(Vars.GetVar<bool>(TutorialName.MANA));

		// In the round, the undo takes the highest brick of the tower.
		Drop();
		Drop();
		// The highest placed brick: the first placed brick that no other placed brick lies above.
		Brick highest = Singleton<BrickManager>.Instance.bricks.FindAll(brick => brick.placed).Find(brick => Singleton<BrickManager>.Instance.bricks.TrueForAll(other => !other.placed || other.transform.position.y <= brick.transform.position.y));
		mana = Vars.GetVar<int>("Mana");
		Click("Undo Button");
		Assert.True(highest == null);
		Assert.Equal(mana - 1, Vars.GetVar<int>("Mana"));
		Assert.Equal(2, Vars.GetVar<int>("UndoUsed"));
		// With no Mana left, nothing is undone.
		Vars.SetVar<int>("Mana", 0);
		int bricks = Singleton<BrickManager>.Instance.bricks.Count;
		Click("Undo Button");
		Assert.Equal(bricks, Singleton<BrickManager>.Instance.bricks.Count);
		Assert.Equal(2, Vars.GetVar<int>("UndoUsed"));
		AssertNoException();
	}

	[Fact]
	public void TheMissionsTutorialEndsWhenTheEnergyPotionIsUsed()
	{
		Boot();
		Vars.SetVar<bool>(TutorialName.CONTROLS, true);
		Vars.SetVar<bool>(TutorialName.MANA, true);
		Click("CloseButton");
		Click("InfiniteButton");
		Click("StartButton");
		Assert.Equal(TutorialName.MISSIONS, Singleton<TutorialsManager>.Instance.currentTutorial.id);
		for (int panel = 0; panel < 3; panel++)
		{
			WaitForBubble();
			Tap();
		}
		WaitForBubble();
		// The last panel ends only when the potion is used.
		Click("EnergyPotionButton");
		Assert.True(RunUntil(() => State == "GAME"));
		Assert.True(Vars.GetVar<bool>(TutorialName.MISSIONS));
		AssertNoException();
	}

	/// <summary>The shop's row of the item kept in the var.</summary>
	static GameObject ShopRow(string varName)
	{
		foreach (BuyableShopListItemRenderer row in UnityEngine.Object.FindObjectsOfType<BuyableShopListItemRenderer>())
		{
			if (((BuyableShopItem) row.shopItem).varName == varName)
			{
				return WBTools.FindChildByName(row.gameObject, "Button");
			}
		}
		return null;
	}

	[Fact]
	public void TheCoinShopSellsAMagicAndSendsAPlayerShortOfCoinsToTheInsufficientCoinsPopup()
	{
		Boot(true);
		// Coins won in earlier rounds.
		Vars.SetVar<int>("Coins", 1500);
		Click("CloseButton");
		Click("InfiniteButton");
		Click("ShopButton");
		Assert.Equal("MENU", State);
		// Clicked without the helper, so no frame runs: the buy button must exist as soon as the
		// row is clicked, because Click looks up BtnBuy straight away.
		UICamera.Click(ShopRow("UpgradableHealth"));
		Click("BtnBuy");
		Assert.Equal(1, Vars.GetVar<int>("UpgradableHealth"));
		// The health magic costs 1000: 1500 coins become 500.
		Assert.Equal(500, Vars.GetVar<int>("Coins"));

		UICamera.Click(ShopRow("UpgradableMana"));
		Assert.Null(GameObject.Find("BtnBuy"));
		// With 500 coins the mana magic offers only BtnUnbuyable, and that button opens a popup
		// over the shop, two in all.
		Click("BtnUnbuyable");
		Assert.Equal(2, Singleton<PopupManager>.Instance.openPopupCount);
		// Each press of the back key closes only the top popup; after the second press the menu is
		// back at MAIN.
		Input.SetKeyDown(KeyCode.Escape);
		Engine.RunSeconds(1);
		Assert.Equal(1, Singleton<PopupManager>.Instance.openPopupCount);
		Input.SetKeyDown(KeyCode.Escape);
		Engine.RunSeconds(1);
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		Assert.Equal("MAIN", State);
		AssertNoException();
	}

	[Fact]
	public void TheFigureShopSellsAnOutfitForCoinsAndWearsIt()
	{
		Boot(true);
		// Coins won before, and the petrify magic learnt in the second world, which opens the outfit.
		Vars.SetVar<int>("Coins", 2500);
		Vars.SetVar<int>("UpgradableStabilize", 0);
		Click("CloseButton");
		Click("InfiniteButton");
		string outfit = Singleton<FigureItemMgr>.Instance.GetItem(0, 1).sItemName;
		// -1 means the outfit is locked; opening the shop moves it to 0, buying it costs 2000
		// (2500 down to 500), and 2 means it is worn.
		Assert.Equal(-1, Vars.GetVar<int>(outfit));
		Click("FigureShopButton");
		Assert.Equal(0, Vars.GetVar<int>(outfit));
		Click("FigureShop(Clone)/PanelCharacterShop/PanelShopTab0/ScrollView/Grid/Item1/BtnPurchase");
		Assert.Equal(500, Vars.GetVar<int>("Coins"));
		Assert.Equal(2, Vars.GetVar<int>(outfit));
		Click("BtnBack");
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		AssertNoException();
	}

	[Fact]
	public void ADailyTaskIsOfferedWithItsSignInDayAndARoundCostsVitality()
	{
		Boot(true);
		// The second world is open: daily tasks are offered from then on.
		Vars.SetVar<int>("WORLD_1", 1);
		Click("CloseButton");
		Click("InfiniteButton");
		Assert.True(RunUntil(() => Singleton<WorldManager>.Instance.currentWorld.unlockShown));
		// Today's task is SPEED: a limit line rises from the floor and fails the task once it passes the tower.
		Vars.SetVar<int>("TASK_CATEGORY_ID", 1);
		Vars.SetVar<int>("TASK_ID", 1);
		Click("DailyTaskButton");
		Assert.NotNull(GameObject.Find("DailyTaskDialog(Clone)"));
		// The first day of the sign-in row is today's.
		Assert.Equal(1, Vars.GetVar<int>("TASK_SIGN_REWARD_LEVEL"));
		Assert.Equal("今天", GameObject.Find("Day1/DayLabel").GetComponent<UILabel>().text);
		// The label shows three tries; starting the task leaves two and uses one vitality.
		Assert.Equal("3", GameObject.Find("TaskTimeLabel").GetComponent<UILabel>().text);
		int vitality = Vars.GetVar<int>("VITALITY");
		Click("StartTaskButton");
		// A task round spends one of the day's three tries and one vitality.
		Assert.Equal(GameType.TASK, Singleton<GameManager>.Instance.gameType);
		Assert.Equal("INTRO", State);
		Assert.Equal(2, Vars.GetVar<int>("TASK_PLAY_TIME"));
		Assert.Equal(vitality - 1, Vars.GetVar<int>("VITALITY"));
		Assert.True(GameObject.Find("TimeCountLabel").activeSelf);
		// No brick has been dropped, so three seconds later the task round is still in INTRO.
		Engine.RunSeconds(3);
		Assert.Equal("INTRO", State);
		AssertNoException();
	}

	[Fact]
	public void AWonDailyTaskShowsItsRewardAndTheTaskDialogComesBack()
	{
		Boot(true);
		// The second world is open, and today's task is the first one: 3 high within 20 bricks.
		Vars.SetVar<int>("WORLD_1", 1);
		Vars.SetVar<int>("TASK_CATEGORY_ID", 0);
		Vars.SetVar<int>("TASK_ID", 0);
		Click("CloseButton");
		Click("InfiniteButton");
		Assert.True(RunUntil(() => Singleton<WorldManager>.Instance.currentWorld.unlockShown));
		Click("DailyTaskButton");
		Click("StartTaskButton");
		int gameOvers = 0;
		// Counts game overs so the test can check that the won task ended the round only once.
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, evt => gameOvers++);
		Assert.True(RunUntil(() => Singleton<BrickManager>.Instance.currentBrick != null));
		// Keeps dropping until the task's goal ends the round.
		while (State == "GAME" || State == "INTRO")
		{
			Drop();
		}
		Assert.True(RunUntil(() => State == "BASK"));
		Assert.Equal(1, gameOvers);
		Engine.RunSeconds(2);
		Click("ContinueButton");
		Assert.True(RunUntil(() => GameObject.Find("TaskReward(Clone)") != null));
		// The reward label shows the task reward's potion count with "x " in front.
		Assert.Equal("x " + Singleton<TaskManager>.Instance.TaskReward.reward1PotionCount, GameObject.Find("DiamondReward/CountLabel").GetComponent<UILabel>().text);
		Click("NextButton");
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		// The dialog opens again once the curtain has closed on the way to the world select.
		Click("InfiniteButton");
		Assert.NotNull(GameObject.Find("DailyTaskDialog(Clone)"));
		AssertNoException();
	}

	[Fact]
	public void TheMusicFollowsTheScreensAndTheStatisticsPopupResetsTheProgress()
	{
		Boot(true);
		Click("CloseButton");
		AudioSource music = Singleton<AudioManager>.Instance.GetComponent<AudioSource>();
		string menuMusic = music.clip.name;
		Assert.True(music.isPlaying);
		StartRound();
		Drop();
		Assert.NotEqual(menuMusic, music.clip.name);
		EndRound();
		Click("ContinueButton");
		Assert.True(RunUntil(() => State == "MAIN"));
		Assert.Equal(menuMusic, music.clip.name);
		// The statistics are stored as floats, so they are read with GetVar<float>.
		Assert.True(Vars.GetVar<float>("GamesPlayed_Total") > 0);
		// The round's seconds of play are counted, the menus' are not.
		float timePlayed = Vars.GetVar<float>("TimePlayed_Total");
		// At least one second of the round was counted; the two seconds then spent on the menu add
		// nothing.
		Assert.True(timePlayed >= 1);
		Engine.RunSeconds(2);
		Assert.Equal(timePlayed, Vars.GetVar<float>("TimePlayed_Total"));

		Click("StatisticsButton");
		Assert.Equal("MENU", State);
		Assert.Equal(Vars.GetVar<float>("Score_MaxOverall").ToString(), GameObject.Find("ValueLabel").GetComponent<UILabel>().text);
		// Finds the row by its title label, which shows the var's name; the value label sits
		// beside it under the same parent.
		UILabel timeRow = Array.Find(UnityEngine.Object.FindObjectsOfType<UILabel>(), label => label.text == "TimePlayed_Total");
		Assert.Equal(new TimeFormatter().format(timePlayed), timeRow.transform.parent.Find("ValueLabel").GetComponent<UILabel>().text);
		// The rating row opens the store's review page.
		EtceteraAndroid.reviewPageOpened = false;
		UICamera.Click(UnityEngine.Object.FindObjectOfType<RateUsButton>().gameObject);
		Assert.True(EtceteraAndroid.reviewPageOpened);
		// The reset closes the popup and sets the statistics, the coins and the tutorials back to
		// a new player's.
		Click("ResetButton");
		Engine.RunSeconds(1);
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		Assert.Equal(0, Vars.GetVar<float>("GamesPlayed_Total"));
		Assert.Equal(0, Vars.GetVar<int>("Coins"));
		Assert.False(Vars.GetVar<bool>(TutorialName.CONTROLS));
		Assert.Equal("MAIN", State);

		Click("LanguageButton");
		Assert.Equal(1, Singleton<PopupManager>.Instance.openPopupCount);
		Click("CloseButton");
		Assert.Equal(0, Singleton<PopupManager>.Instance.openPopupCount);
		AssertNoException();
	}

	[Fact]
	public void TheRankingListAsksForANicknameTheFirstTimeAndListsThePlayer()
	{
		Boot(true);
		Click("CloseButton");
		Click("InfiniteButton");
		Click("RankingListButton");
		UIInput nickname = GameObject.Find("NicknameInput").GetComponent<UIInput>();
		// An empty name only opens the nickname dialog; a second submit with a name closes it and
		// lists the player with the best score.
		nickname.value = "";
		Click("SubmitButton");
		Assert.NotNull(GameObject.Find("NicknameInputDialog(Clone)"));
		nickname.value = "Bricky";
		Click("SubmitButton");
		Assert.Null(GameObject.Find("NicknameInputDialog(Clone)"));
		Assert.Equal("Bricky", GameObject.Find("RankingItem(Clone)/NameLabel").GetComponent<UILabel>().text);
		Assert.Equal(Vars.GetVar<int>("NEW_SCORE").ToString(), GameObject.Find("RankingItem(Clone)/ScoreLabel").GetComponent<UILabel>().text);
		Click("SwitchRankingButton");
		// The switch button's isTop becomes true after the click.
		Assert.True(GameObject.Find("SwitchRankingButton").GetComponent<SwitchRankingButton>().isTop);
		Click("CloseRankingButton");
		Click("RankingListButton");
		// Once a nickname is set, the list opens directly, without asking again.
		Assert.Null(GameObject.Find("NicknameInputDialog(Clone)"));
		Assert.NotNull(GameObject.Find("RankingListDialog(Clone)"));
		AssertNoException();
	}
}
