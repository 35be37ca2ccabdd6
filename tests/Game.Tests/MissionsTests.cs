using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionsTests
{
	public MissionsTests() { Engine.Reset(); }

	static VarManager Vars { get { return Singleton<VarManager>.Instance; } }
	static MissionManager Missions { get { return Singleton<MissionManager>.Instance; } }

	static void Boot()
	{
		new InitVarsCommand().Execute();
		new InitSaveDataCommand().Execute();
		new InitWorldsCommand().Execute();
		new InitMissionsCommand().Execute();
	}

	[Fact]
	public void ReachingAnActiveMissionsVarValueCompletesItAndListsItToFinish()
	{
		Boot();
		Assert.Equal(10, Missions.GetMissionSetForWorld("WORLD_1").missions.Count);
		Mission height = Missions.GetMissionByVarName("WORLD_1ActiveMission1");
		Assert.Equal(MissionName.REACH_HEIGHT_LEVEL01, height.id);
		Assert.Equal(height.id, Vars.GetVar<string>("ActiveMission1"));
		Assert.False(Missions.hasMissionsToFinish);
		var completed = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(MissionEvent.COMPLETED, e => completed.Add(e.data));

		// The height mission's target is a score of 150: 149 does not complete it, 150 does.
		Vars.SetVar<int>("Score", 149);
		Assert.Empty(Missions.GetMissionsToFinish("WORLD_1"));
		Vars.SetVar<int>("Score", 150);
		Assert.Equal(new[] { height }, Missions.GetMissionsToFinish("WORLD_1"));
		Assert.True(Missions.hasMissionsToFinish);
		Assert.Equal(new object[] { height }, completed);
		// Further progress does not complete the mission again.
		Vars.SetVar<int>("Score", 250);
		Assert.Single(completed);
	}

	[Fact]
	public void FinishingAMissionOnTheUpdateScreenAddsABrickAndHandsOutTheNextMission()
	{
		Boot();
		Mission height = Missions.GetMissionByVarName("WORLD_1ActiveMission1");
		Missions.ForceFinishMission(height);
		var renderer = new GameObject("MissionItem").AddComponent<MissionRenderer>();
		renderer.Init(new ActiveMission("WORLD_1ActiveMission1", "ActiveMission"));
		// One frame for the renderer to take up the mission behind its var.
		Engine.Frame();
		Assert.Same(height, renderer.mission);
		var animatedIn = new List<MissionRenderer>();
		renderer.OnMissionAnimatedIn += r => animatedIn.Add(r);

		renderer.Finish(false);
		Assert.Equal(1, Vars.GetVar<int>("BricksEarned"));
		Assert.Equal(1, Vars.GetVar<int>("WORLD_1BricksEarned"));
		Assert.True(height.finished);
		Assert.False(Missions.hasMissionsToFinish);
		// A little over a second, so the next mission's animate-in finishes.
		Engine.RunSeconds(1.1f);
		Assert.Equal(new[] { renderer }, animatedIn);
		// Finishing REACH_HEIGHT_LEVEL01 hands out EARN_COINS_IN_GAME_LEVEL01 in the same slot.
		Assert.Equal(MissionName.EARN_COINS_IN_GAME_LEVEL01, renderer.mission.id);
	}

	[Fact]
	public void AMissionCompletesOnlyWhenAllItsTargetsHold()
	{
		Boot();
		Mission noDrop = new Mission("NO_DROP", null, new MissionTarget[] {
			new VarMissionTarget("Checkpoints", new float[] { 1 }),
			new VarMissionTarget("DroppedBricks", new float[] { 1 }, VarMissionTarget.LOWER_THAN) });
		Missions.RegisterMissionSet(new MissionSet("WORLD_6", new List<Mission> { noDrop }));
		// The mission is checked only while its world is selected.
		Vars.SetVar<string>("SelectedWorld", "WORLD_6");

		// 1 is not lower than 1, so the second target fails although Checkpoints holds.
		Vars.SetVar<int>("DroppedBricks", 1);
		Vars.SetVar<int>("Checkpoints", 1);
		Assert.False(noDrop.toFinish);
		Vars.SetVar<int>("DroppedBricks", 0);
		// 2 still satisfies the Checkpoints target of 1.
		Vars.SetVar<int>("Checkpoints", 2);
		Assert.True(noDrop.toFinish);
	}

	[Fact]
	public void ObjectiveWithARelativeTargetCountsFromItsStartValue()
	{
		new InitVarsCommand().Execute();
		Vars.SetVar<int>("Coins", 100);
		var objective = new Objective("COINS", true);
		// Relative: 50 counted from the value when the objective starts, so 100 + 50 = 150.
		objective.AddTarget(new ObjectiveResettableVarTarget("Coins", 50, new[] { GameEvent.START_GAME }, ComparisonType.GREATER_THAN_OR_EQUAL, true));

		Vars.SetVar<int>("Coins", 149);
		Assert.False(objective.isCompleted);
		Vars.SetVar<int>("Coins", 150);
		Assert.True(objective.isCompleted);
		// START_GAME restarts the count from the current 150, so 200 is needed now.
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.START_GAME));
		Assert.False(objective.isCompleted);
		Vars.SetVar<int>("Coins", 200);
		Assert.True(objective.isCompleted);
	}

	[Fact]
	public void CompletingATutorialEndsItsObjectiveAndTheNextTutorialStarts()
	{
		new InitVarsCommand().Execute();
		new InitSaveDataCommand().Execute();
		new InitWorldsCommand().Execute();
		new InitTutorialsCommand().Execute();
		TutorialsManager tutorials = Singleton<TutorialsManager>.Instance;
		tutorials.UpdateCurrentTutorial();
		Assert.Equal("TUTORIAL_CONTROLS", tutorials.currentTutorial.id);

		tutorials.currentTutorial.Complete();
		tutorials.UpdateCurrentTutorial();
		Assert.Equal("TUTORIAL_MANA", tutorials.currentTutorial.id);
	}

	[Fact]
	public void ACompletedAchievementIsReportedOnceThroughSocial()
	{
		// Added first, so achievements are reported through Social.
		new GameObject("Achievements").AddComponent<SocialAchievementManager>();
		new InitVarsCommand().Execute();
		AchievementManager achievements = Singleton<AchievementManager>.Instance;
		achievements.Initialize();
		achievements.RegisterAchievement("SPENT_25000_COINS", new ObjectiveTarget[] { new ObjectiveVarTarget("CoinsSpent", 25000, ComparisonType.GREATER_THAN_OR_EQUAL) });
		achievements.LoadProgress();
		System.Func<int> reports = () => Social.reported.Count(r => r.Key == "SPENT_25000_COINS" && r.Value == Achievement.COMPLETED_PERCENT);
		// Counted from here, so earlier reports of the same achievement do not matter.
		int before = reports();

		Vars.SetVar<int>("CoinsSpent", 25000);
		// Progress past the target does not report again.
		Vars.SetVar<int>("CoinsSpent", 26000);
		Assert.Equal(before + 1, reports());
	}
}
