// Stand-in for Unity's audio (engine not available here): AudioSource keeps its play state (playing until the clip's length passes), nothing is heard.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		float _startedAt = -1f, _pausedAt = -1f;

		public bool isPlaying
		{
			get { return clip != null && _startedAt >= 0f && _pausedAt < 0f && (loop || Time.time - _startedAt < clip.length); }
		}

		/// <summary>From the start, or on from where it was paused.</summary>
		public void Play()
		{
			_startedAt = _pausedAt >= 0f ? Time.time - (_pausedAt - _startedAt) : Time.time;
			_pausedAt = -1f;
		}
		public void Stop() { _startedAt = -1f; _pausedAt = -1f; }
		public void Pause() { if (_startedAt >= 0f && _pausedAt < 0f) _pausedAt = Time.time; }
		/// <summary>A one-off sound beside what the source plays; nothing to keep.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
