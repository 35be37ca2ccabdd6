using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	public FrameworkTests()
	{
		// The tests rely on nothing left from an earlier test, e.g. no ResourceManager existing at
		// the start of the singleton test.
		Engine.Reset();
	}

	/// <summary>
	/// Records its name when called and can remove another listener in the middle of a dispatch.
	/// </summary>
	class Listener
	{
		public List<string> heard;
		public string name;
		public Listener removes;

		public void Handle(BaseEvent evt)
		{
			heard.Add(name);
			// A new delegate wrapping the same method: the removal must match by method and
			// target, not by delegate instance.
			if (removes != null) Singleton<EventManager>.Instance.RemoveEventListener(evt.type, new DelegateEventHandler(removes.Handle));
		}
	}

	[Fact]
	public void VarChangesReachListenersAndAListenerRemovedWhileDispatchingStillHearsThatDispatch()
	{
		Singleton<VarManager>.Instance.RegisterVar(new VarData<int>("Coins", 0));
		var heard = new List<string>();
		var b = new Listener { heard = heard, name = "b" };
		var a = new Listener { heard = heard, name = "a", removes = b };
		EventManager events = Singleton<EventManager>.Instance;
		events.AddEventListener("Coins", a.Handle);
		events.AddEventListener("Coins", new DelegateEventHandler(b.Handle));
		Assert.True(events.HasEventListener("Coins", b.Handle));

		Singleton<VarManager>.Instance.SetVar("Coins", 5);
		// Listeners run in the order they were added, and b still hears the dispatch during which
		// a removed it.
		Assert.Equal(new[] { "a", "b" }, heard);
		Assert.False(events.HasEventListener("Coins", b.Handle));

		heard.Clear();
		Singleton<VarManager>.Instance.SetVar("Coins", 6);
		// The removal holds from the next dispatch on.
		Assert.Equal(new[] { "a" }, heard);
	}

	class Recorder : StateController
	{
		public List<string> calls = new List<string>();
		public int updates;
		public override void Enable(string prevStateName, object data = null) { calls.Add("enable " + prevStateName + " " + data); }
		public override void Disable(string prevStateName) { calls.Add("disable " + prevStateName); }
		public override void UpdateController() { updates++; }
	}

	class Flow : StateManagerFlowController
	{
		public Recorder game, missions;
		protected override void _Init()
		{
			base._Init();
			game = gameObject.AddComponent<Recorder>();
			AddStateController("GAME", game);
			missions = gameObject.AddComponent<Recorder>();
			AddStateController(new[] { "MISSION_UPDATE", "MISSION_UPDATE_DONE" }, missions);
		}
	}

	[Fact]
	public void AStateChangeDisablesTheOldControllerAndEnablesTheNewOneThatMayServeSeveralStates()
	{
		Flow flow = new GameObject("GameFlow").AddComponent<Flow>();
		// One frame so the flow controller registers its controllers before any state is set.
		Engine.Frame();
		StateManager states = Singleton<StateManager>.Instance;

		states.state = "GAME";
		Engine.Frame();
		Assert.True(flow.game.enabled);
		Assert.False(flow.missions.enabled);
		Assert.Equal(1, flow.game.updates);

		// ChangeState acts at once, without a frame; "MAIN" reaches the new controller as data.
		states.ChangeState("MISSION_UPDATE", "MAIN");
		Assert.False(flow.game.enabled);
		// The first Enable had no previous state and no data, so both parts are empty: "enable "
		// plus a space.
		Assert.Equal(new[] { "enable  ", "disable GAME" }, flow.game.calls);
		Assert.True(flow.missions.enabled);
		Assert.Equal(new[] { "enable GAME MAIN" }, flow.missions.calls);

		states.state = "MISSION_UPDATE_DONE";
		Engine.Frame();
		Assert.True(flow.missions.enabled);
		// Moving between two states of the same controller still gives it a fresh Enable with the
		// state it left.
		Assert.Equal("enable MISSION_UPDATE ", flow.missions.calls[2]);
		Assert.Equal(1, flow.missions.updates);
		// UpdateController runs only for the active controller, once per frame.
		Assert.Equal(1, flow.game.updates);
	}

	class BrickFlow : StateMachineFlowController
	{
		public Recorder normal, golden;
		protected override void _Init()
		{
			base._Init();
			normal = gameObject.AddComponent<Recorder>();
			AddStateController("NORMAL", normal);
			golden = gameObject.AddComponent<Recorder>();
			AddStateController("GOLDEN", golden);
		}
	}

	[Fact]
	public void AnObjectsOwnStateMachineHasItsControllersAtOnceAndLeavesTheGameStateAlone()
	{
		Singleton<StateManager>.Instance.state = "GAME";
		var heard = new List<string>();
		Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, new Listener { heard = heard, name = "change" }.Handle);

		BrickFlow brick = new GameObject("Brick").AddComponent<BrickFlow>();
		// No frame has run: the object's state machine can change state right after AddComponent.
		brick.stateMachine.ChangeState("GOLDEN", 2);

		Assert.True(brick.golden.enabled);
		Assert.False(brick.normal.enabled);
		Assert.Equal(2, brick.stateMachine.stateData);
		Assert.Equal("GAME", Singleton<StateManager>.Instance.state);
		// The object's own state change dispatches no StateEvent.CHANGE.
		Assert.Empty(heard);
	}

	static void StartGame()
	{
		new InitVarsCommand().Execute();
		new InitSaveDataCommand().Execute();
		// Registered before the load, as worlds and tutorials do.
		Singleton<SaveDataManager>.Instance.RegisterSaveEvent("Coins");
	}

	[Fact]
	public void SavedVarsLoadIntoAFreshVarManagerAndStartUpDefaultsDoNotOverwriteTheFile()
	{
		string dir = Path.Combine(Path.GetTempPath(), "framework-save-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		// Saves go to a temporary directory that is deleted in the finally block.
		Engine.persistentDataPath = dir;
		try
		{
			StartGame();
			// No save file yet, so Load reports false.
			Assert.False(Singleton<SaveDataManager>.Instance.Load());
			Singleton<VarManager>.Instance.SetVar("SelectedWorld", "WORLD_3");
			Singleton<VarManager>.Instance.SetVar("UpgradableMana", 4);
			Singleton<SaveDataManager>.Instance.Save();
			// Set after the explicit Save, so 42 reaching the file is the work of the Coins save
			// event.
			Singleton<VarManager>.Instance.SetVar("Coins", 42);

			Engine.Reset();
			StartGame();
			// StartGame's defaults are in memory only; the Load below still finds 42 in the file.
			Assert.Equal(0, Singleton<VarManager>.Instance.GetVar<int>("Coins"));
			Singleton<VarManager>.Instance.SetVar("Coins", 1);
			Assert.True(Singleton<SaveDataManager>.Instance.Load());

			Assert.Equal(42, Singleton<VarManager>.Instance.GetVar<int>("Coins"));
			Assert.Equal("WORLD_3", Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld"));
			Assert.Equal(4, Singleton<VarManager>.Instance.GetVar<int>("UpgradableMana"));
			// The file does not hold the value as plain text.
			Assert.DoesNotContain("WORLD_3", File.ReadAllText(Path.Combine(dir, "save.dat")));
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void SingletonExistsOnlyOnceMadeOrFoundAndNotAfterItIsDestroyed()
	{
		Assert.False(Singleton<ResourceManager>.exists);
		ResourceManager made = Singleton<ResourceManager>.Instance;
		Assert.True(Singleton<ResourceManager>.exists);
		Assert.Equal("ResourceManager", made.gameObject.name);
		Assert.Same(made, Singleton<ResourceManager>.Instance);

		UnityEngine.Object.Destroy(made.gameObject);
		// Destroy takes effect only at the end of a frame.
		Engine.Frame();
		Assert.False(Singleton<ResourceManager>.exists);

		ResourceManager placed = new GameObject("SceneResources").AddComponent<ResourceManager>();
		// A component already on a scene object is found rather than a new object being made.
		Assert.Same(placed, Singleton<ResourceManager>.Instance);
	}
}
