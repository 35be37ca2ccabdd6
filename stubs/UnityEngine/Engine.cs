// Stand-in for the Unity engine's player loop (engine not available here): the host's API (frames, scenes, reset) and the scene's objects, timers and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Real seconds one Frame() stands for.</summary>
		public static float frameTime = 1f / 30f;
		public static bool logToConsole;
		/// <summary>The last Debug messages (at most 500).</summary>
		public static readonly List<string> log = new List<string>();
		public static bool quitRequested;
		public static readonly List<string> openedUrls = new List<string>();
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
		static string _persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
		public static string persistentDataPath
		{
			get { return _persistentDataPath; }
			set { _persistentDataPath = value; PlayerPrefs.Reload(); }
		}

		internal class Invocation { internal MonoBehaviour target; internal string method; internal float time, rate; }

		static readonly List<GameObject> _objects = new List<GameObject>();
		internal static readonly List<Invocation> _invokes = new List<Invocation>();
		internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float time)> _destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		static readonly List<string> _sceneOrder = new List<string>();
		static readonly List<(AsyncOperation op, string name)> _asyncLoads = new List<(AsyncOperation, string)>();
		static string _pendingLoad;
		static bool _inFrame;
		static List<GameObject> _building;
		internal static string _loadedLevelName = "";
		internal static int _loadedLevel = -1;

		public static void RegisterScene(string name, Action build)
		{
			if (!_scenes.ContainsKey(name)) _sceneOrder.Add(name);
			_scenes[name] = build;
		}

		/// <summary>Destroys every object (kept ones too, without their messages) and puts time, input, scenes and PlayerPrefs back to the start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in _objects)
			{
				go._destroyed = true;
				foreach (Component c in go._components) c._destroyed = true;
			}
			_objects.Clear();
			_invokes.Clear();
			_coroutines.Clear();
			_destroys.Clear();
			_asyncLoads.Clear();
			_pendingLoad = null;
			_building = null;
			_inFrame = false;
			_loadedLevelName = "";
			_loadedLevel = -1;
			Time.Reset();
			Input.Reset();
			FingerGestures.Reset();
			PlayerPrefs.Clear();
			Resources.Clear();
			quitRequested = false;
			openedUrls.Clear();
			log.Clear();
		}

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void RunSeconds(float seconds) { RunFrames(Mathf.CeilToInt(seconds / frameTime)); }

		/// <summary>One frame: time, input, Start, fixed steps (physics, FixedUpdate), Update, Invoke timers, coroutines, LateUpdate, end-of-frame coroutines, destroys, level loads.</summary>
		public static void Frame()
		{
			_inFrame = true;
			Time.BeginFrame(frameTime);
			Input.BeginFrame();
			RunStarts();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Physics.Simulate(Time.fixedDeltaTime);
				Each("FixedUpdate");
				Time.deltaTime = dt;
			}
			RunStarts();
			Each("Update");
			RunInvokes();
			RunCoroutines(false);
			Each("LateUpdate");
			foreach (ParticleSystem ps in Object.FindObjectsOfType<ParticleSystem>()) ps.Advance(Time.deltaTime);
			RunCoroutines(true);
			foreach (var d in _destroys.ToArray())
				if (d.time <= Time.time) { _destroys.Remove(d); DestroyNow(d.obj); }
			_coroutines.RemoveAll(c => c.done);
			foreach (var a in _asyncLoads.ToArray())
			{
				a.op._progress = Mathf.Min(0.9f, a.op._progress + 0.3f);
				if (a.op._progress < 0.9f) continue;
				_asyncLoads.Remove(a);
				Load(a.name);
				a.op._progress = 1f;
				a.op._isDone = true;
			}
			if (_pendingLoad != null)
			{
				string name = _pendingLoad;
				_pendingLoad = null;
				Load(name);
			}
			_inFrame = false;
		}

		internal static IEnumerable<GameObject> Objects() { return _objects; }

		internal static void Register(GameObject go)
		{
			go._inScene = true;
			_objects.Add(go);
			_building?.Add(go);
		}

		internal static void Unregister(GameObject go) { _objects.Remove(go); }

		static IEnumerable<MonoBehaviour> Live()
		{
			return _objects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go._components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb._started && mb.enabled && !mb._destroyed && mb._gameObject.activeInHierarchy) Messages.Call(mb, message);
		}

		static void RunStarts()
		{
			for (int round = 0; round < 10; round++)
			{
				MonoBehaviour[] due = Live().Where(mb => !mb._started && mb._awoken && mb.enabled).ToArray();
				if (due.Length == 0) return;
				foreach (MonoBehaviour mb in due)
				{
					if (mb._started || mb._destroyed || !mb.isActiveAndEnabled) continue;
					mb._started = true;
					Messages.Call(mb, "Start");
				}
			}
		}

		/// <summary>Awake, then OnEnable if enabled, for a component of an active object.</summary>
		internal static void Activate(Component c)
		{
			if (_building != null || !(c is MonoBehaviour mb) || mb._destroyed) return;
			if (!mb._awoken)
			{
				mb._awoken = true;
				Messages.Call(mb, "Awake");
			}
			if (mb.enabled && !mb._enabledCalled && !mb._destroyed && mb._gameObject.activeInHierarchy)
			{
				mb._enabledCalled = true;
				Messages.Call(mb, "OnEnable");
			}
		}

		internal static void Activate(List<GameObject> objects)
		{
			foreach (GameObject go in objects)
				if (go.activeInHierarchy && !go._destroyed)
					foreach (Component c in go._components.ToArray()) Activate(c);
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb._enabledCalled) return;
			mb._enabledCalled = false;
			Messages.Call(mb, "OnDisable");
		}

		internal static void UpdateEnabled(MonoBehaviour mb)
		{
			if (!mb._gameObject._inScene || !mb._gameObject.activeInHierarchy) return;
			if (mb.enabled) Activate(mb);
			else Disable(mb);
		}

		/// <summary>Applies a change of activation or parent, then sends Awake/OnEnable or OnDisable where active-in-hierarchy changed.</summary>
		internal static void ChangeActive(GameObject go, Action change)
		{
			GameObject[] sub = go.Subtree(true).ToArray();
			bool[] was = sub.Select(g => g.activeInHierarchy).ToArray();
			change();
			if (!go._inScene || _building != null) return;
			for (int i = 0; i < sub.Length; i++)
			{
				if (sub[i].activeInHierarchy == was[i] || sub[i]._destroyed) continue;
				if (was[i])
					foreach (MonoBehaviour mb in sub[i]._components.OfType<MonoBehaviour>().ToArray())
					{
						Disable(mb);
						StopCoroutines(mb);
					}
				else
					foreach (Component c in sub[i]._components.ToArray()) Activate(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in _coroutines) if (ReferenceEquals(c.owner, mb)) c.done = true;
		}

		internal static void QueueDestroy(Object obj, float time) { _destroys.Add((obj, time)); }

		/// <summary>OnDisable and OnDestroy, then the object (and a GameObject's children) compare equal to null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj._destroyed) return;
			if (obj is GameObject go)
			{
				GameObject[] sub = go.Subtree(true).ToArray();
				foreach (GameObject g in sub) foreach (MonoBehaviour mb in g._components.OfType<MonoBehaviour>().ToArray()) Disable(mb);
				foreach (GameObject g in sub) foreach (MonoBehaviour mb in g._components.OfType<MonoBehaviour>().ToArray()) Finish(mb);
				go.transform._parent?._children.Remove(go.transform);
				foreach (GameObject g in sub)
				{
					_objects.Remove(g);
					foreach (Component c in g._components) c._destroyed = true;
					g._destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) { Disable(mb); Finish(mb); }
				c._gameObject._components.Remove(c);
				c._destroyed = true;
			}
			else obj._destroyed = true;
		}

		static void Finish(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			_invokes.RemoveAll(i => ReferenceEquals(i.target, mb));
			if (mb._awoken) Messages.Call(mb, "OnDestroy");
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			_invokes.Add(new Invocation { target = mb, method = method, time = Time.time + time, rate = rate });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in _invokes.ToArray())
			{
				if (i.time > Time.time || !_invokes.Contains(i)) continue;
				if (i.target._destroyed) { _invokes.Remove(i); continue; }
				if (i.rate < 0f) _invokes.Remove(i);
				else i.time += Mathf.Max(i.rate, 0.0001f);
				Messages.Call(i.target, i.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			var c = new Coroutine { owner = mb, routine = routine };
			if (routine == null || !mb._gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				c.done = true;
				return c;
			}
			_coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogException(e);
				return;
			}
			object w = c.routine.Current;
			if (w is IEnumerator nested) w = StartCoroutine(c.owner, nested);
			if (w is WaitForSeconds s) c.waitUntil = Time.time + s.seconds;
			c.wait = w;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in _coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner._destroyed || !c.owner._gameObject.activeInHierarchy) { c.done = true; continue; }
				if ((c.wait is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && c.lastFrame >= Time.frameCount)) continue;
				bool ready = c.wait is WaitForSeconds ? Time.time >= c.waitUntil
					: c.wait is Coroutine child ? child.done
					: c.wait is AsyncOperation op ? op.isDone
					: c.wait is WWW www ? www.isDone
					: true;
				if (ready) Step(c);
			}
		}

		/// <summary>A load asked for during a frame happens at its end, an async one over the next three frames.</summary>
		internal static AsyncOperation LoadLevel(string name, bool async)
		{
			var op = new AsyncOperation();
			if (async) _asyncLoads.Add((op, name));
			else if (_inFrame) _pendingLoad = name;
			else Load(name);
			return op;
		}

		/// <summary>Destroys what is not kept, runs the scene's builder (Awake and OnEnable wait until it ends), then sends OnLevelWasLoaded.</summary>
		static void Load(string name)
		{
			if (name == null || !_scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in _objects.Where(g => g.transform._parent == null && !g._keep).ToArray()) DestroyNow(go);
			_loadedLevelName = name;
			_loadedLevel = _sceneOrder.IndexOf(name);
			var built = new List<GameObject>();
			_building = built;
			try { build(); }
			finally { _building = null; }
			Activate(built);
			Broadcast("OnLevelWasLoaded", _loadedLevel);
		}

		/// <summary>Host: the player leaves (true) or comes back to (false) the game: OnApplicationPause to every active script.</summary>
		public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
		/// <summary>Waits at most the seconds given for the http requests still under way, as a closing app lets its last posts go out.</summary>
		public static void FinishRequests(float seconds) { System.Threading.Tasks.Task.WaitAll(WWW._pending.ToArray(), TimeSpan.FromSeconds(seconds)); }

		internal static void Broadcast(string message, object arg)
		{
			foreach (MonoBehaviour mb in Live()) if (!mb._destroyed) Messages.Call(mb, message, arg);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>The frames' real seconds (Engine.frameTime each), whatever the time scale.</summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }

		internal static void BeginFrame(float real)
		{
			frameCount++;
			unscaledDeltaTime = real;
			realtimeSinceStartup += real;
			// deltaTime is never capped here, so a frameTime above a third of a second gives one
			// long step and a long run of fixed steps in the next Frame. Unity instead limits each
			// frame's deltaTime with Time.maximumDeltaTime, which is a third of a second by
			// default.
			deltaTime = real * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = fixedTime = realtimeSinceStartup = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
