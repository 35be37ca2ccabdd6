// Stand-in for Unity's coroutine types (engine not available here): Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, AsyncOperation; Engine runs them.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float waitUntil;
		internal int lastFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>A level load in progress (Application.LoadLevelAsync): progress rises over a few frames, then the level loads and isDone.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal float _progress;
		internal bool _isDone;
		public bool isDone { get { return _isDone; } }
		public float progress { get { return _progress; } }
	}
}
