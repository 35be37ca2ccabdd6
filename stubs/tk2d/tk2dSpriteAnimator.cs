// Stand-in for 2D Toolkit's sprite animation (tk2dSpriteAnimator, tk2dSpriteAnimation, clips and frames): a clip runs over frames by its fps and calls the event and completed callbacks.
using System;
using UnityEngine;

/// <summary>
/// Sprite animation for the tests, with no renderer: LateUpdate advances the clip time by fps times
/// Time.deltaTime, steps through each frame passed according to the wrap mode, sets the sprite on
/// the same object to that frame's collection and id, and raises the event and completed callbacks.
/// </summary>
[Serializable]
public class tk2dSpriteAnimationFrame
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
	public bool triggerEvent;
}

[Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, LoopSection, Once, PingPong, Single }

	public string name = "Default";
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30;
	public int loopStart;
	public WrapMode wrapMode = WrapMode.Loop;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip clip in clips)
			if (clip != null && clip.name == name) return clip;
		return null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	tk2dSpriteAnimation library;

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	[NonSerialized] tk2dSpriteAnimationClip _currentClip;
	[NonSerialized] bool _playing;
	[NonSerialized] float _clipTime;

	public tk2dSpriteAnimation Library { get { return library; } set { library = value; } }

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		return library != null ? library.GetClipByName(name) : null;
	}

	public bool IsPlaying(string name)
	{
		return _playing && _currentClip != null && _currentClip.name == name;
	}

	/// <summary>Plays the current clip, or the library's default (first) clip.</summary>
	public void Play()
	{
		if (_currentClip == null && library != null && library.clips.Length > 0) _currentClip = library.clips[0];
		Play(_currentClip);
	}

	public void Play(string name) { Play(GetClipByName(name)); }
	public void Play(tk2dSpriteAnimationClip clip) { PlayFromFrame(clip, 0); }
	public void PlayFromFrame(string name, int frame) { PlayFromFrame(GetClipByName(name), frame); }

	/// <summary>A missing clip (or one with no frames) completes at once, as tk2d does.</summary>
	public void PlayFromFrame(tk2dSpriteAnimationClip clip, int frame)
	{
		if (clip == null || clip.frames.Length == 0)
		{
			_playing = false;
			if (AnimationCompleted != null) AnimationCompleted(this, clip);
			return;
		}
		_currentClip = clip;
		_clipTime = frame;
		_playing = clip.wrapMode != tk2dSpriteAnimationClip.WrapMode.Single;
		_SetFrame(Mathf.Clamp(frame, 0, clip.frames.Length - 1));
	}

	public void Stop() { _playing = false; }

	/// <summary>Steps through every frame passed since the last update, so no event frame is skipped.</summary>
	void LateUpdate()
	{
		if (!_playing) return;
		tk2dSpriteAnimationClip clip = _currentClip;
		int from = (int)_clipTime;
		_clipTime += Time.deltaTime * clip.fps;
		int n = clip.frames.Length;
		for (int a = from + 1; a <= (int)_clipTime && _playing && clip == _currentClip; a++)
		{
			int index = a % n;
			if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && a >= n)
			{
				_playing = false;
				if (AnimationCompleted != null) AnimationCompleted(this, clip);
				return;
			}
			if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.LoopSection && a >= n)
				index = clip.loopStart + (a - clip.loopStart) % (n - clip.loopStart);
			if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.PingPong)
			{
				index = n > 1 ? a % (2 * n - 2) : 0;
				if (index >= n) index = 2 * n - 2 - index;
			}
			_SetFrame(index);
		}
	}

	/// <summary>Shows a frame; entering a frame marked triggerEvent calls AnimationEventTriggered.</summary>
	void _SetFrame(int index)
	{
		tk2dSpriteAnimationFrame f = _currentClip.frames[index];
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null && f.spriteCollection != null) sprite.SetSprite(f.spriteCollection, f.spriteId);
		if (f.triggerEvent && AnimationEventTriggered != null) AnimationEventTriggered(this, _currentClip, index);
	}
}
