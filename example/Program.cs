// The start: does what Unity's player does for this game (the scenes' objects, the frames, the input)
// and lets a person play by typing one input a line. With no input it runs the boot and stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	private static readonly string[] _vars = { "Score", "Height", "Health", "Coins", "Mana", "Diamond", "VITALITY" };
	private static Dictionary<string, string> _shown = new Dictionary<string, string>();

	public static int Main(string[] args) {
		// The saved game's folder: the first argument, or the user's application data.
		Engine.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tower-game");
		HttpBusiness.serverUrl = GameServer.Start();
		Scenes.Register();
		Application.LoadLevel("Preloader");
		_Boot();

		Console.WriteLine("Type one input a line: tap X Y | drag DX DY | swipe left|right|up|down | click NAME | type TEXT | back | frames N | quit");
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null) {
			if (!_Input(line.Trim()) || Engine.quitRequested) {
				break;
			}
			_PrintChanges();
		}
		// What quitting did (the quit handlers' exceptions, if any).
		_PrintChanges();
		Engine.FinishRequests(2f);
		GameServer.Stop();
		return 0;
	}

	/// <summary>Runs frames until the game has reached its main menu (or a popup waits), printing the loading bar and each change.</summary>
	private static void _Boot() {
		int lastWidth = -1;
		for (int i = 0; i < 900; i++) {
			Engine.Frame();
			Preloader preloader = UnityEngine.Object.FindObjectOfType<Preloader>();
			if (preloader != null && preloader.fill != null && preloader.fill.width != lastWidth) {
				lastWidth = preloader.fill.width;
				Console.WriteLine("loading bar: " + lastWidth + " of 500");
			}
			_PrintChanges();
			if (Singleton<StateManager>.exists && Singleton<StateManager>.Instance.state == "MAIN") {
				break;
			}
		}
		Engine.RunSeconds(1f);
		_PrintChanges();
	}

	private static bool _Input(string line) {
		string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			Engine.Frame();
			return true;
		}
		switch (word[0]) {
		case "quit":
			// Closing the app: Unity sends OnApplicationQuit (LogUtil posts the logout).
			Application.Quit();
			return false;
		case "frames":
			_Run(int.Parse(word[1]));
			return true;
		case "back":
			Input.SetKeyDown(KeyCode.Escape);
			break;
		case "tap":
			FingerGestures.RaiseTap(new Vector2(float.Parse(word[1]), float.Parse(word[2])));
			break;
		case "drag":
			Vector2 center = new Vector2(Screen.width / 2, Screen.height / 2);
			FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Started);
			FingerGestures.RaiseDrag(center, new Vector2(float.Parse(word[1]), word.Length > 2 ? float.Parse(word[2]) : 0), ContinuousGesturePhase.Updated);
			FingerGestures.RaiseDrag(center, Vector2.zero, ContinuousGesturePhase.Ended);
			break;
		case "swipe":
			FingerGestures.RaiseSwipe(new Vector2(Screen.width / 2, Screen.height / 2), (FingerGestures.SwipeDirection) Enum.Parse(typeof(FingerGestures.SwipeDirection), word[1], true));
			break;
		case "click":
			// A touch reaches the topmost button: the open popup's, then the open dialog's, then the rest of the scene's.
			string name = line.Substring(6).Trim();
			GameObject button = _Clicked(name);
			if (button == null || !UICamera.Click(button)) {
				Console.WriteLine("no button to click: " + name);
			}
			break;
		case "type":
			// The keyboard typing into the open text field (NGUI's UIInput); "type" alone empties it.
			UIInput field = UnityEngine.Object.FindObjectOfType<UIInput>();
			if (field == null) {
				Console.WriteLine("no text field to type in");
			} else {
				field.value = line.Substring(4).Trim();
			}
			break;
		default:
			Console.WriteLine("unknown input: " + line);
			return true;
		}
		_Run(Mathf.CeilToInt(1f / Engine.frameTime));
		return true;
	}

	/// <summary>The button that "click NAME" reaches: the open popup's, then the open dialog's, then the rest of the scene's.</summary>
	private static GameObject _Clicked(string name) {
		// "NAME#N": the Nth of the open popup's (else the open dialog's) buttons that share the name.
		int hash = name.LastIndexOf('#'), number;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out number)) {
			GameObject[] named = _Named(_TopPopup(), name.Substring(0, hash));
			named = named.Length > 0 ? named : _Named(_TopDialog(), name.Substring(0, hash));
			return number > 0 && number <= named.Length ? named[number - 1] : null;
		}
		return _FindButton(_TopPopup(), name) ?? _FindButton(_TopDialog(), name)
			?? GameObject.Find(name) ?? GameObject.Find(name + "(Clone)")
			?? Array.Find(UnityEngine.Object.FindObjectsOfType<GameObject>(), go => go.name.EndsWith(name + "(Clone)"));
	}

	/// <summary>What an open popup or dialog shows: its active labels' texts in the order it holds them (a row's labels on one line),
	/// and its buttons, each by the name "click" takes (numbered "NAME#N" where several share the name).</summary>
	private static void _Screen(string key, GameObject root, Dictionary<string, string> now) {
		if (root == null) {
			return;
		}
		List<string> rows = new List<string>();
		Transform lastParent = null;
		foreach (UILabel label in root.GetComponentsInChildren<UILabel>()) {
			string text = (label.text ?? "").Replace("\n", " ").Trim();
			if (!label.enabled || text.Length == 0) {
				continue;
			}
			if (label.transform.parent == lastParent && lastParent != root.transform) {
				rows[rows.Count - 1] += " " + text;
			} else {
				rows.Add(text);
			}
			lastParent = label.transform.parent;
		}
		now[key + " shows"] = rows.Count > 0 ? "\n  " + string.Join("\n  ", rows) : "nothing";
		List<string> buttons = new List<string>();
		foreach (Collider collider in root.GetComponentsInChildren<Collider>()) {
			GameObject button = collider.gameObject;
			if (!collider.enabled || button.GetComponents<UIButton>().Any(b => !b.isEnabled) || button.GetComponent<UIScrollView>() != null) {
				continue;
			}
			string name = System.Text.RegularExpressions.Regex.Replace(button.name.Replace("(Clone)", ""), "^[0-9]+", "");
			GameObject[] named = _Named(root, name);
			buttons.Add(named.Length > 1 ? name + "#" + (Array.IndexOf(named, button) + 1) : name);
		}
		now[key + " buttons"] = buttons.Count > 0 ? string.Join(", ", buttons) : "none";
	}

	/// <summary>The last child (the one on top) of a popup or dialog holder.</summary>
	private static GameObject _TopChild(Component holder) {
		return holder != null && holder.transform.childCount > 0 ? holder.transform.GetChild(holder.transform.childCount - 1).gameObject : null;
	}

	/// <summary>The open popup on top, or null.</summary>
	private static GameObject _TopPopup() {
		return Singleton<PopupManager>.exists && Singleton<PopupManager>.Instance.openPopupCount > 0 ? _TopChild(Singleton<PopupManager>.Instance) : null;
	}

	/// <summary>The open dialog, or null.</summary>
	private static GameObject _TopDialog() {
		return _TopChild(UnityEngine.Object.FindObjectOfType<DialogController>());
	}

	/// <summary>An active object under root named as GameObject.Find's fallbacks name it: with or without its "(Clone)", or a menu row without the running number in front.</summary>
	private static GameObject _FindButton(GameObject root, string name) {
		GameObject[] named = _Named(root, name);
		return Array.Find(named, go => go.name == name) ?? Array.Find(named, go => go.name == name + "(Clone)") ?? named.FirstOrDefault();
	}

	/// <summary>The active objects under root, in the order it holds them, that the name names (see _FindButton).</summary>
	private static GameObject[] _Named(GameObject root, string name) {
		return root == null ? new GameObject[0] : root.GetComponentsInChildren<Transform>().Select(t => t.gameObject)
			.Where(go => go.name == name || go.name.EndsWith(name + "(Clone)")).ToArray();
	}

	/// <summary>Runs frames, one second of them after an input, until the game has asked to quit.</summary>
	private static void _Run(int frames) {
		for (int i = 0; i < frames && !Engine.quitRequested; i++) {
			Engine.Frame();
		}
	}

	private static void _PrintChanges() {
		// An exception shows as its message and the line that threw; repeats of one show once.
		HashSet<string> seen = new HashSet<string>();
		foreach (string entry in Engine.log) {
			if (entry.StartsWith("Exception") || entry.StartsWith("Error")) {
				string[] lines = entry.Split('\n');
				string shown = lines.Length > 1 ? lines[0] + "\n" + lines[1] : lines[0];
				if (seen.Add(shown)) {
					Console.WriteLine(shown);
				}
			}
		}
		Engine.log.Clear();
		Dictionary<string, string> now = new Dictionary<string, string>();
		if (Singleton<StateManager>.exists) {
			now["state"] = Singleton<StateManager>.Instance.state;
		}
		if (Singleton<PopupManager>.exists) {
			GameObject popup = _TopPopup();
			now["popup"] = popup != null ? popup.name.Replace("(Clone)", "") : "none";
			_Screen("popup", popup, now);
		}
		DialogController dialogs = UnityEngine.Object.FindObjectOfType<DialogController>();
		if (dialogs != null) {
			GameObject dialog = _TopChild(dialogs);
			now["dialog"] = dialog != null ? dialog.name.Replace("(Clone)", "") : "none";
			_Screen("dialog", dialog, now);
		}
		if (Singleton<WorldManager>.exists) {
			World world = Singleton<WorldManager>.Instance.currentWorld;
			now["world"] = world.id + (world.unlocked ? "" : " (locked)");
		}
		if (Singleton<BrickManager>.exists && Singleton<BrickManager>.Instance.currentBrick != null) {
			Transform brick = Singleton<BrickManager>.Instance.currentBrick.transform;
			now["brick"] = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} at x {1:0.#} y {2:0.#}, turned {3:0}", brick.name.Replace("(Clone)", ""), brick.position.x, brick.position.y, brick.eulerAngles.z);
		}
		FloatingPowerUp powerUp = UnityEngine.Object.FindObjectOfType<FloatingPowerUp>();
		if (powerUp != null && Camera.main != null) {
			Vector3 point = Camera.main.WorldToScreenPoint(powerUp.transform.position);
			now["power-up"] = string.Format("{0} floating at screen x {1:0} y {2:0}", powerUp.powerUp.id, point.x, point.y);
		}
		if (Singleton<EnemyManager>.exists) {
			// The enemy wizard whose event runs (from its coming until its event ends).
			InGameEvent[] events = UnityEngine.Object.FindObjectsOfType<InGameEvent>();
			now["enemy"] = events.Length > 0 ? string.Join(", ", events.Select(e => e.varPicker.selected)) : "none";
		}
		Brick[] bricks = UnityEngine.Object.FindObjectsOfType<Brick>();
		if (bricks.Length > 0) {
			string[] states = bricks.Where(b => b.state != null && b.state != BrickStateName.NORMAL).GroupBy(b => b.state).Select(g => g.Count() + " " + g.Key).ToArray();
			now["brick states"] = states.Length > 0 ? string.Join(", ", states) : "all NORMAL";
		}
		if (Singleton<PowerUpManager>.exists) {
			PowerUpButton[] buttons = UnityEngine.Object.FindObjectsOfType<PowerUpButton>();
			now["power-up buttons"] = buttons.Length > 0 ? string.Join(", ", buttons.Select(b => b.name.Replace("(Clone)", ""))) : "none";
		}
		GameObject baskScore = GameObject.Find("ScoreContainer/ScoreLabel");
		if (baskScore != null) {
			now["BASK score"] = baskScore.GetComponent<UILabel>().text;
		}
		if (Singleton<AudioManager>.exists) {
			AudioSource music = Singleton<AudioManager>.Instance.GetComponent<AudioSource>();
			now["music"] = music.isPlaying && music.clip != null ? music.clip.name : "off";
		}
		TextBubble bubble = UnityEngine.Object.FindObjectOfType<TextBubble>();
		if (bubble != null && bubble.textLabels.Length > 0) {
			now["tutorial"] = bubble.textLabels[0].text;
		}
		if (Singleton<VarManager>.exists) {
			foreach (string name in _vars) {
				if (Singleton<VarManager>.Instance.HasVar(name)) {
					now[name] = Convert.ToString(Singleton<VarManager>.Instance.GetVarGeneric(name), System.Globalization.CultureInfo.InvariantCulture);
				}
			}
		}
		foreach (KeyValuePair<string, string> pair in now) {
			string before;
			if (!_shown.TryGetValue(pair.Key, out before) || before != pair.Value) {
				Console.WriteLine(pair.Key + ": " + pair.Value);
			}
		}
		_shown = now;
	}
}
