using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test per job of the whole game, booted as the example boots it (its scenes, "Preloader",
/// frames until MAIN) and played by the player's input: gestures, clicks and the back key.
/// </summary>
public class GameTests
{
	public GameTests()
	{
		Engine.Reset();
		Engine.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	}

	static string State { get { return Singleton<StateManager>.Instance.state; } }
	static VarManager Vars { get { return Singleton<VarManager>.Instance; } }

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
		Assert.True(RunUntil(() => Singleton<StateManager>.exists && State == "MAIN"));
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
		Assert.True(UICamera.Click(GameObject.Find(name)), name);
		Engine.RunSeconds(1);
	}

	/// <summary>From the main screen into the world select, then into a round of the world shown.</summary>
	static void StartRound()
	{
		Click("InfiniteButton");
		Assert.Equal(GameType.INFINITE, Singleton<GameManager>.Instance.gameType);
		Click("StartButton");
		Assert.True(RunUntil(() => Singleton<BrickManager>.Instance.currentBrick != null));
	}

	/// <summary>Drags the current brick down until it lands or falls.</summary>
	static void Drop(float dx = 0)
	{
		Brick brick = Singleton<BrickManager>.Instance.currentBrick;
		Vector2 center = new Vector2(Screen.width / 2, Screen.height / 2);
		FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Started);
		FingerGestures.RaiseDrag(center, new Vector2(dx, 0), ContinuousGesturePhase.Updated);
		FingerGestures.RaiseDrag(center, new Vector2(dx, -100), ContinuousGesturePhase.Updated);
		Assert.True(RunUntil(() => brick == null || brick.placed || Singleton<BrickManager>.Instance.currentBrick != brick));
		FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Ended);
		Engine.RunSeconds(1);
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
	}

	[Fact]
	public void SwipesSelectTheNextAndPreviousWorldAndStartPlaysTheShownOne()
	{
		Boot(true);
		Vars.SetVar<int>("WORLD_1", 1);
		Click("CloseButton");
		Click("InfiniteButton");
		// The world select opens on the world just unlocked.
		Assert.Equal("MAIN", State);
		Assert.Equal("WORLD_2", Singleton<WorldManager>.Instance.currentWorld.id);
		Assert.True(RunUntil(() => Singleton<WorldManager>.Instance.currentWorld.unlockShown));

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
		Drop();
		Assert.Equal("GAME", State);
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
		FingerGestures.RaiseTap(Vector2.zero);
		Engine.Frame();
		Assert.NotEqual(angle, brick.transform.eulerAngles.z);

		Drop();
		Assert.True(brick.placed);
		Assert.Equal("GAME", State);
		Assert.True(Vars.GetVar<float>("Height") > height);
		Assert.True(Vars.GetVar<int>("Score") > 0);
		int health = Vars.GetVar<int>("Health");
		Drop(600);
		Assert.Equal(health - 1, Vars.GetVar<int>("Health"));

		while (Vars.GetVar<int>("Health") > 0)
		{
			Drop(-600);
		}
		// With the tutorials done, a continue for diamonds is offered first.
		Click("EndGameButton");
		Assert.Equal("PLACE_ROOF", State);
		Assert.True(RunUntil(() => State == "BASK"));
		Engine.RunSeconds(2);
		Assert.True(Vars.GetVar<int>("CoinsEarned") > 0);
		Assert.Equal(Vars.GetVar<int>("CoinsEarned"), Vars.GetVar<int>("Coins"));
		Assert.True(Vars.GetVar<int>("NEW_SCORE") > 0);
		Assert.Equal(Vars.GetVar<int>("NEW_SCORE_IN_GAME"), Vars.GetVar<int>("NEW_SCORE"));
	}
}
