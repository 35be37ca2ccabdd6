/*
 * Tests tasks and vitality with vars registered and the objects TaskManager looks for in the
 * scene. The constructor makes the two TaskCondition objects, CharacterContainer and MainGUI, and
 * runs one frame. Only after that frame does it take the singletons and load the task data. Play
 * sets up a task, starts a game and dispatches brick events, while the vitality tests set VITALITY
 * and a timestamp before VitalityManager starts.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class TasksTests
{
	TaskManager _tasks;
	VarManager _vars;
	EventManager _events;

	public TasksTests()
	{
		Engine.Reset();
		new InitVarsCommand().Execute();
		Condition("PassCondition");
		Condition("LimitCondition");
		new GameObject("CharacterContainer");
		new GameObject("MainGUI");
		Engine.Frame();
		_tasks = Singleton<TaskManager>.Instance;
		_vars = Singleton<VarManager>.Instance;
		_events = Singleton<EventManager>.Instance;
		// Loaded after the frame, once the scene objects have started.
		_tasks.LoadTaskData();
	}

	static void Condition(string name)
	{
		GameObject go = new GameObject(name);
		TaskCondition condition = go.AddComponent<TaskCondition>();
		condition.conditionLabel = go.AddComponent<UILabel>();
		condition.ornament1 = new GameObject("Ornament").AddComponent<UISprite>();
	}

	void Play(int category, int task, string brickEvent, int bricks)
	{
		// The task is set up and run before START_GAME, and the brick events come only after it.
		_tasks.InitTask(category, task);
		_tasks.DoTask();
		_events.DispatchEvent(new GameEvent(GameEvent.START_GAME));
		for (int i = 0; i < bricks; i++) _events.DispatchEvent(new GameEvent(brickEvent));
	}

	[Fact]
	public void AGeneratedTaskSetsItsIdsAndSkipsThePreviousTask()
	{
		// With the previous task at 1, the generated task must be 0 or 2 in category 0 or 1.
		// TaskID is built from both ids.
		_vars.SetVar("TASK_ID", 1);
		_tasks.GenerateRandomTask();
		int category = _vars.GetVar<int>("TASK_CATEGORY_ID");
		int task = _vars.GetVar<int>("TASK_ID");
		Assert.InRange(category, 0, 1);
		Assert.True(task == 0 || task == 2);
		Assert.Equal("task_category_" + category + "_task" + task, _tasks.TaskID);
	}

	[Fact]
	public void AClassicTaskFailsOnceItsBricksRunOut()
	{
		// 20 spawned bricks do not end the classic task. The 21st ends it as failed.
		Play(0, 0, GameEvent.BRICK_SPAWNED, 20);
		Assert.False(_tasks.EndGame());
		_events.DispatchEvent(new GameEvent(GameEvent.BRICK_SPAWNED));
		Assert.True(_tasks.EndGame());
		Assert.False(_tasks.CompleteTask());
	}

	[Fact]
	public void AClassicTaskWonAtItsHeightPaysItsDiamondsOnce()
	{
		Play(0, 0, GameEvent.BRICK_SPAWNED, 5);
		_vars.SetVar("Height", 2.9f);
		Assert.False(_tasks.EndGame());
		// 2.9 falls short and 3 reaches the task height. After completing, EndGame stays true and
		// Diamond stays at 1.
		_vars.SetVar("Height", 3f);
		Assert.True(_tasks.EndGame());
		Assert.True(_tasks.CompleteTask());
		Assert.True(_tasks.EndGame());
		Assert.Equal(1, _vars.GetVar<int>("Diamond"));
	}

	static void StartVitality()
	{
		VitalityManager vitality = new GameObject("Vitality").AddComponent<VitalityManager>();
		vitality.timeCountLabel = new GameObject("TimeCount").AddComponent<UILabel>();
		Engine.Frame();
	}

	[Fact]
	public void VitalityIsSpentPerGameAndOneComesBackTenMinutesAfterTheLastChange()
	{
		_vars.SetVar("VITALITY", 3);
		// Written with the invariant culture, the same culture used to read it back below.
		_vars.SetVar("DEC_VITALITY_TIME", DateTime.Now.AddMinutes(-10).ToString(CultureInfo.InvariantCulture));
		StartVitality();
		// Ten minutes since the last change refill one point, from 3 to 4. START_GAME then spends
		// one.
		Assert.Equal(4, _vars.GetVar<int>("VITALITY"));
		_events.DispatchEvent(new GameEvent(GameEvent.START_GAME));
		Assert.Equal(3, _vars.GetVar<int>("VITALITY"));
	}

	[Fact]
	public void TimeAwayPastTheLastWholeTenMinutesStillCountsAfterTheRefill()
	{
		_vars.SetVar("VITALITY", 1);
		_vars.SetVar("DEC_VITALITY_TIME", DateTime.Now.AddMinutes(-25).ToString(CultureInfo.InvariantCulture));
		StartVitality();
		// 25 minutes give two whole tens, so VITALITY goes from 1 to 3.
		Assert.Equal(3, _vars.GetVar<int>("VITALITY"));
		// Saved as five minutes ago, so a restart goes on with the five minutes left.
		DateTime saved = DateTime.Parse(_vars.GetVar<string>("DEC_VITALITY_TIME"), CultureInfo.InvariantCulture);
		Assert.InRange((DateTime.Now - saved).TotalMinutes, 4.9, 5.1);
	}
}
