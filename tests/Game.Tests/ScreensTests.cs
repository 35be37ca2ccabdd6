/*
 * Tests the screen-side services one at a time, without a round: popups, the popup count
 * activator, language labels, event-driven audio and delegate buttons. Each test resets the engine
 * and registers the prefabs, clips or files that its Init command loads. It then runs the command
 * and drives it with EventManager dispatches, direct calls and frames.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests
{
	public ScreensTests() { Engine.Reset(); }

	/// <summary>
	/// Static, so it is shared by every test. The test that uses ProbePopup clears it first.
	/// </summary>
	static readonly List<string> Calls = new List<string>();

	/// <summary>
	/// Records the order of the popup hooks the manager calls.
	/// </summary>
	class ProbePopup : BasePopup
	{
		public override void HandlePopupOpen() { Calls.Add("open"); }
		public override void HandlePopupOpened() { Calls.Add("opened"); }
		public override void HandlePopupClose() { Calls.Add("close"); }
	}

	static void Dispatch(BaseEvent evt) { Singleton<EventManager>.Instance.DispatchEvent(evt); }

	[Fact]
	public void PopupRequestOpensThePopupAndClosingDispatchesClosedWithTheRemainingCount()
	{
		Calls.Clear();
		var prefab = new GameObject("Pause");
		prefab.AddComponent<ProbePopup>();
		Resources.Register("Popup/Pause", prefab);
		new InitPopupsCommand().Execute();
		var closed = new List<object>();
		Singleton<EventManager>.Instance.AddEventListener(PopupEvent.CLOSED, e => closed.Add(e.data));

		// With false, the popup gets open at once and opened only after frames have run. The
		// request with true below reaches both open and opened with no frames in between.
		Dispatch(new PopupEvent(PopupEvent.REQUEST_OPEN, "Pause", false));
		Assert.Equal(new[] { "open" }, Calls);
		Engine.RunSeconds(1f);
		Assert.Equal(new[] { "open", "opened" }, Calls);
		Dispatch(new PopupEvent(PopupEvent.REQUEST_OPEN, "Pause", true));
		Assert.Equal(new[] { "open", "opened", "open", "opened" }, Calls);
		Transform popups = Singleton<PopupManager>.Instance.transform;

		// Starts closing the top popup, child 1. The ClosePopup on that same child then has no
		// effect, so one popup still counts as open.
		Singleton<PopupManager>.Instance._CloseTopPopup();
		// A popup already closing is not closed again.
		Singleton<PopupManager>.Instance.ClosePopup(popups.GetChild(1).gameObject);
		Assert.Equal(1, Singleton<PopupManager>.Instance.openPopupCount);
		Assert.Empty(closed);
		Engine.RunSeconds(1f);
		// CLOSED arrives only once the close has run through its frames, and its data is the count
		// of popups still open: 1 here, then 0.
		Assert.Equal(new object[] { 1 }, closed);
		Singleton<PopupManager>.Instance.ClosePopup(popups.GetChild(0).gameObject);
		Engine.RunSeconds(1f);
		Assert.Equal(new object[] { 1, 0 }, closed);
		// Open popups are children of PopupManager's transform and are destroyed once closed.
		Assert.Equal(0, popups.childCount);
		Assert.Equal(2, Calls.Count(c => c == "close"));
	}

	[Fact]
	public void PopupCountActivatorHidesItsObjectFromTheSecondOpenPopup()
	{
		var prefab = new GameObject("Shop");
		prefab.AddComponent<BasePopup>();
		Resources.Register("Popup/Shop", prefab);
		new InitPopupsCommand().Execute();
		var pauseButton = new GameObject("PauseButton");
		pauseButton.AddComponent<PopupCountActivator>();
		// Lets the activator run its Start, so it hears the popup opens that follow.
		Engine.Frame();

		Singleton<PopupManager>.Instance.openPopup("Shop");
		Assert.True(pauseButton.activeSelf);
		Singleton<PopupManager>.Instance.openPopup("Shop");
		Assert.False(pauseButton.activeSelf);
		Singleton<PopupManager>.Instance._CloseTopPopup();
		Assert.True(pauseButton.activeSelf);
	}

	[Fact]
	public void ChangingTheLanguageUpdatesALanguageLabel()
	{
		string file = Path.Combine(Engine.dataPath, "assets", "Language", Languages.FR + ".json");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		// The game's config reader drops the first character, a byte-order mark.
		File.WriteAllText(file, "\uFEFF{\"START\": \"Jouer\"}");
		try
		{
			Singleton<LanguageManager>.Instance.InitVars();
			new InitLanguageCommand().Execute();
			var go = new GameObject("StartLabel");
			UILabel label = go.AddComponent<UILabel>();
			go.AddComponent<UILanguageLabel>().languageID = "START";
			Engine.Frame();
			// Before a language is selected, the label is expected to show its id as text.
			Assert.Equal("START", label.text);

			// Setting the var alone updates the label, with no frame run.
			Singleton<VarManager>.Instance.SetVar<string>("SELECTED_LANGUAGE", Languages.FR);
			Assert.Equal("Jouer", label.text);
			// A key missing from the file comes back as the key itself.
			Assert.Equal("QUIT", LanguageManager.Gets("QUIT"));
		}
		finally
		{
			// Deleted in finally, so a failed assert still leaves no language file for later
			// tests.
			File.Delete(file);
		}
	}

	[Fact]
	public void AnEventInTheEffectTablePlaysItsClipThroughTheAudioManager()
	{
		// One second long, so the source is gone after the 1.5 seconds below.
		var clip = new AudioClip { length = 1f };
		Resources.Register("Audio/" + AudioName.SFX_ROTATE_BRICK, clip);
		new InitAudioCommand().Execute();

		Dispatch(new GameEvent(GameEvent.ROTATE));
		AudioSource source = Singleton<AudioManager>.Instance.GetComponentsInChildren<AudioSource>().Single(s => s.clip == clip);
		Assert.True(source.isPlaying);
		Engine.RunSeconds(1.5f);
		Assert.True(source == null);
	}

	[Fact]
	public void ALoopingClipPlaysOnceUntilStoppedAndPausesWithTheGame()
	{
		new InitAudioCommand().Execute();
		Dispatch(new EffectEvent(EffectEvent.START_COIN_LOOP));
		// The second start adds no source: the single child checked below is the one loop.
		Dispatch(new EffectEvent(EffectEvent.START_COIN_LOOP));
		Engine.Frame();
		AudioSource loop = Singleton<AudioManager>.Instance.transform.GetChild(0).audio;
		Assert.Equal(1, Singleton<AudioManager>.Instance.transform.childCount);

		Singleton<AudioManager>.Instance.PauseAllLoopingSounds();
		Assert.False(loop.isPlaying);
		Singleton<AudioManager>.Instance.ResumeAllLoopingSounds();
		Assert.True(loop.isPlaying);
		// A natural stop destroys the loop's source within one frame.
		Dispatch(new EffectEvent(EffectEvent.STOP_COIN_LOOP, EffectEvent.NATURAL));
		Engine.Frame();
		Assert.True(loop == null);
	}

	[Fact]
	public void AClickOnADelegateButtonReachesItsHandler()
	{
		var go = new GameObject("NextButton");
		UIDelegateButton button = go.AddComponent<UIDelegateButton>();
		button.SetData("reward");
		object received = null;
		// The handler gets the data that was set with SetData.
		button.Release += (b, data) => received = data;

		go.SendMessage("OnClick");
		Assert.Equal("reward", received);
	}
}
