using UnityEngine;

/// <summary>
/// Plays one clip through the AudioSource on its own object; a clip that does not loop removes the
/// object once it has played.
/// </summary>
public class AudioClipController : MonoBehaviour
{
	private bool _playing;

	public void Play(AudioClip clip, float delay, float pitch, float volume, bool loop)
	{
		audio.clip = clip;
		audio.pitch = pitch;
		audio.volume = volume;
		audio.loop = loop;
		if (delay > 0f)
		{
			Invoke("_Play", delay);
		}
		else
		{
			_Play();
		}
	}

	public void Pause()
	{
		audio.Pause();
	}

	/// <summary>
	/// Play carries on a paused source from where it was paused.
	/// </summary>
	public void Resume()
	{
		audio.Play();
	}

	private void _Play()
	{
		audio.Play();
		_playing = true;
	}

	private void Update()
	{
		if (_playing && !audio.loop && !audio.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
