// Stand-in for the iTween plug-in (tween library): each tween is an iTween component on its target that runs over frames and sends its callbacks by SendMessage.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Only some of iTween's ease types exist here; other names, such as spring or easeOutBounce, log
/// the unsupported-easeType warning and keep easeOutExpo.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInOutQuad, easeInOutCubic, easeInOutQuart, easeInExpo, easeOutExpo, easeInCirc, easeInOutCirc, easeInOutSine, easeInBack, easeOutBack, easeInOutBack, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	[NonSerialized] Hashtable _args;
	[NonSerialized] string _type, _method;
	[NonSerialized] float _time = 1, _delay, _runningTime, _percentage, _lastRealTime, _delayLeft;
	[NonSerialized] bool _started, _running, _reverse, _useRealTime, _isLocal;
	[NonSerialized] EaseType _easeType = EaseType.easeOutExpo;
	[NonSerialized] LoopType _loopType;
	[NonSerialized] Vector3 _from, _to, _applied;
	[NonSerialized] Vector3[] _path;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// An unpaired last argument is dropped here, whereas iTween logs an error and returns null
		// for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", "from"); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "move", "add"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", "from"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", "by"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake", "position"); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, "shake", "scale"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", ""); }

	/// <summary>iTween's warm-up: tweens need nothing prepared here.</summary>
	public static void Init(GameObject target) { }

	/// <summary>Draws a path as editor gizmos; nothing is drawn here.</summary>
	public static void DrawPath(Vector3[] path) { }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	/// <summary>Stops the tweens whose type and method start with the given name, e.g. "ScaleTo" or "move".</summary>
	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			if ((tween._type + tween._method).StartsWith(type.ToLower())) tween.Dispose();
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			if ((string)tween._args["name"] == name) tween.Dispose();
	}

	/// <summary>Keys are lower-cased and ints and doubles become floats, as iTween cleans its arguments.</summary>
	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in args)
			clean[e.Key.ToString().ToLower()] = e.Value is int || e.Value is double ? System.Convert.ToSingle(e.Value) : e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween._args = clean;
		tween._type = type;
		tween._method = method;
		// A speed argument is ignored here, whereas iTween derives the time from it.
		if (clean.Contains("time")) tween._time = (float)clean["time"];
		if (clean.Contains("delay")) tween._delay = (float)clean["delay"];
		if (clean.Contains("islocal")) tween._isLocal = (bool)clean["islocal"];
		if (clean.Contains("ignoretimescale")) tween._useRealTime = (bool)clean["ignoretimescale"];
		object ease = clean["easetype"];
		if (ease is EaseType) tween._easeType = (EaseType)ease;
		else if (ease is string)
		{
			try { tween._easeType = (EaseType)Enum.Parse(typeof(EaseType), (string)ease, true); }
			catch (ArgumentException) { Debug.LogWarning("iTween: Unsupported easeType supplied! Default will be used."); }
		}
		object loop = clean["looptype"];
		if (loop is LoopType) tween._loopType = (LoopType)loop;
		else if (loop is string) tween._loopType = (LoopType)Enum.Parse(typeof(LoopType), (string)loop, true);
	}

	void Start()
	{
		if (_started) return;
		_lastRealTime = Time.realtimeSinceStartup;
		_delayLeft = _delay;
		if (_delayLeft <= 0) _Begin();
	}

	/// <summary>Runs once the delay has passed: reads the start values and sends onstart.</summary>
	void _Begin()
	{
		_started = true;
		if (!_ConflictCheck()) return;
		_GenerateTargets();
		_running = true;
		_CallBack("onstart");
	}

	/// <summary>A newer tween of the same kind replaces a running one, unless both have the same arguments: then the newer is dropped.</summary>
	bool _ConflictCheck()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || !other._running || other._type != _type || other._method != _method || _type == "value") continue;
			bool same = other._args.Count == _args.Count;
			foreach (DictionaryEntry e in _args) same &= other._args.Contains(e.Key) && Equals(other._args[e.Key], e.Value);
			if (same) { Dispose(); return false; }
			other.Dispose();
		}
		return true;
	}

	void _GenerateTargets()
	{
		Transform t = transform;
		switch (_type + _method)
		{
			case "moveto":
			case "movefrom":
				_from = _isLocal ? t.localPosition : t.position;
				if (_args["path"] != null)
				{
					_path = _MakePath((Vector3[])_args["path"]);
					return;
				}
				_to = _Target("position", _from);
				if (_method == "from") { Vector3 x = _from; _from = _to; _to = x; _SetPosition(_from); }
				break;
			case "scaleto":
			case "scalefrom":
				_from = t.localScale;
				_to = _Target("scale", _from);
				if (_method == "from") { Vector3 x = _from; _from = _to; _to = x; t.localScale = _from; }
				break;
			case "rotateto":
				_from = _isLocal ? t.localEulerAngles : t.eulerAngles;
				_to = _Target("rotation", _from);
				for (int i = 0; i < 3; i++) _to[i] = _from[i] + Mathf.DeltaAngle(_from[i], _to[i]);
				break;
			case "moveadd":
			case "rotateby":
				_to = _Target("amount", Vector3.zero);
				if (_type == "rotate") _to *= 360f;
				break;
			case "shakeposition":
				_from = _isLocal ? t.localPosition : t.position;
				_to = (Vector3)_args["amount"];
				break;
			case "shakescale":
				_from = t.localScale;
				_to = (Vector3)_args["amount"];
				break;
			case "value":
				_from = new Vector3((float)_args["from"], 0, 0);
				_to = new Vector3((float)_args["to"], 0, 0);
				break;
		}
	}

	/// <summary>The whole vector under key (a Vector3 or a Transform's), else x, y, z over the start.</summary>
	Vector3 _Target(string key, Vector3 start)
	{
		object v = _args[key];
		if (v is Vector3) return (Vector3)v;
		if (v is Transform)
		{
			Transform t = (Transform)v;
			return key == "scale" ? t.localScale : key == "rotation" ? t.eulerAngles : t.position;
		}
		if (_args.Contains("x")) start.x = (float)_args["x"];
		if (_args.Contains("y")) start.y = (float)_args["y"];
		if (_args.Contains("z")) start.z = (float)_args["z"];
		return start;
	}

	/// <summary>Catmull-Rom control points through the path, led in from the current position.</summary>
	Vector3[] _MakePath(Vector3[] supplied)
	{
		bool plotStart = _from != supplied[0] && (!_args.Contains("movetopath") || (bool)_args["movetopath"]);
		int offset = plotStart ? 2 : 1;
		Vector3[] pts = new Vector3[supplied.Length + offset + 1];
		if (plotStart) pts[1] = _from;
		Array.Copy(supplied, 0, pts, offset, supplied.Length);
		pts[0] = pts[1] + (pts[1] - pts[2]);
		int n = pts.Length;
		pts[n - 1] = pts[n - 2] + (pts[n - 2] - pts[n - 3]);
		return pts;
	}

	static Vector3 _Interp(Vector3[] pts, float t)
	{
		int sections = pts.Length - 3;
		int cur = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
		float u = t * sections - cur;
		Vector3 a = pts[cur], b = pts[cur + 1], c = pts[cur + 2], d = pts[cur + 3];
		return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	void _SetPosition(Vector3 p)
	{
		if (_isLocal) transform.localPosition = p;
		else transform.position = p;
	}

	void _Apply()
	{
		float e = Ease(_easeType, _percentage);
		Vector3 v = _from + (_to - _from) * e;
		Transform t = transform;
		switch (_type + _method)
		{
			case "moveto":
			case "movefrom":
				// Keys such as orienttopath and looktarget are ignored here, whereas iTween turns
				// the object along the path or toward the target.
				_SetPosition(_path != null ? _Interp(_path, Mathf.Clamp01(e)) : v);
				break;
			case "scaleto":
			case "scalefrom":
				t.localScale = v;
				break;
			case "rotateto":
				if (_isLocal) t.localEulerAngles = v;
				else t.eulerAngles = v;
				break;
			case "moveadd":
				t.position += t.rotation * (v - _applied);
				_applied = v;
				break;
			case "rotateby":
				t.localRotation = t.localRotation * Quaternion.Euler(v - _applied);
				_applied = v;
				break;
			case "shakeposition":
			case "shakescale":
				float left = 1 - _percentage;
				Vector3 shake = new Vector3(UnityEngine.Random.Range(-_to.x, _to.x), UnityEngine.Random.Range(-_to.y, _to.y), UnityEngine.Random.Range(-_to.z, _to.z)) * left;
				if (_method == "scale") t.localScale = _from + shake;
				else _SetPosition(_from + shake);
				break;
			case "value":
				_args["onupdateparams"] = v.x;
				break;
		}
	}

	void Update()
	{
		float dt = _useRealTime ? Time.realtimeSinceStartup - _lastRealTime : Time.deltaTime;
		_lastRealTime = Time.realtimeSinceStartup;
		if (!_started || _delayLeft > 0)
		{
			_delayLeft -= dt;
			if (!_started && _delayLeft <= 0) _Begin();
			return;
		}
		if (!_running) return;
		if (_reverse ? _percentage > 0 : _percentage < 1)
		{
			_Apply();
			_CallBack("onupdate");
			_runningTime += dt;
			_percentage = _reverse ? 1 - _runningTime / _time : _runningTime / _time;
		}
		else _Complete();
	}

	void _Complete()
	{
		_running = false;
		_percentage = _percentage > .5f ? 1 : 0;
		_Apply();
		if (_type == "value") _CallBack("onupdate");
		if (_loopType == LoopType.none) Dispose();
		else
		{
			if (_loopType == LoopType.pingPong) _reverse = !_reverse;
			else _percentage = 0;
			_runningTime = 0;
			_Apply();
			_running = true;
			_delayLeft = _delay;
		}
		_CallBack("oncomplete");
	}

	/// <summary>Sends the callback to its target (default: the tweened object) with its params.</summary>
	void _CallBack(string kind)
	{
		if (!_args.Contains(kind)) return;
		GameObject target = _args.Contains(kind + "target") ? (GameObject)_args[kind + "target"] : gameObject;
		target.SendMessage((string)_args[kind], _args[kind + "params"], SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		_started = true;
		_running = false;
		_delayLeft = 0;
		Destroy(this);
	}

	/// <summary>Eased fraction of the way at t (0..1), by iTween's easing curves.</summary>
	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.easeOutQuad: return -t * (t - 2);
			case EaseType.easeInOutQuad: t *= 2; return t < 1 ? t * t / 2 : -((t - 1) * (t - 3) - 1) / 2;
			case EaseType.easeInOutCubic: t *= 2; if (t < 1) return t * t * t / 2; t -= 2; return (t * t * t + 2) / 2;
			case EaseType.easeInOutQuart: t *= 2; if (t < 1) return t * t * t * t / 2; t -= 2; return -(t * t * t * t - 2) / 2;
			case EaseType.easeInExpo: return Mathf.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo: return -Mathf.Pow(2, -10 * t) + 1;
			case EaseType.easeInCirc: return -(Mathf.Sqrt(1 - t * t) - 1);
			case EaseType.easeInOutCirc: t *= 2; if (t < 1) return -(Mathf.Sqrt(1 - t * t) - 1) / 2; t -= 2; return (Mathf.Sqrt(1 - t * t) + 1) / 2;
			case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
			case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeInOutBack:
				float s2 = s * 1.525f;
				t *= 2;
				if (t < 1) return t * t * ((s2 + 1) * t - s2) / 2;
				t -= 2;
				return (t * t * ((s2 + 1) * t + s2) + 2) / 2;
			case EaseType.easeOutElastic:
				if (t == 0 || t == 1) return t;
				return Mathf.Pow(2, -10 * t) * Mathf.Sin((t - .075f) * (2 * Mathf.PI) / .3f) + 1;
			default: return t;
		}
	}
}
