using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the background music, one-off clips and looping clips by their registered audio names
/// (resource names, see InitAudioCommand). Looping clips are kept by name until stopped, and pause
/// and resume together with the game.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	private AudioSource _music;
	private string _musicName;
	private Dictionary<string, AudioClipController> _loopingClips = new Dictionary<string, AudioClipController>();

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		_music = gameObject.AddComponent<AudioSource>();
		_music.loop = true;
	}

	/// <summary>
	/// The music already playing carries on rather than starting over.
	/// </summary>
	public void PlayMusic(string audioName, float volume = 1f)
	{
		_music.volume = volume;
		if (audioName == _musicName && _music.isPlaying)
		{
			return;
		}
		_musicName = audioName;
		_music.clip = _LoadClip(audioName);
		_music.Play();
	}

	public void StopMusic()
	{
		_music.Stop();
		_musicName = null;
	}

	/// <summary>
	/// Picks the game music for the moment: a reward or rescue stage, a special tower level, wind
	/// (from the tower level where it starts) or the plain game music, as SettingsManager names them.
	/// </summary>
	public void ChangeBackgroundMusic()
	{
		SettingsManager settings = Singleton<SettingsManager>.Instance;
		string musicName = settings.bgmForGame;

		if (Singleton<RewardStage>.exists && Singleton<RewardStage>.Instance.inStage)
		{
			musicName = Singleton<RewardStage>.Instance.terminating ? settings.bgmForTerminationState : settings.bgmForRewardStage;
		}
		else if (Singleton<SpecialTowerLevelManager>.exists && Singleton<SpecialTowerLevelManager>.Instance.levelType != STLevelType.None)
		{
			musicName = settings.bgmForSpecialTowerLevel;
		}
		else if (Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") >= settings.checkpointStartWind)
		{
			musicName = settings.bgmForWindStart;
		}

		PlayMusic(musicName);
	}

	public AudioClipController PlayClip(string audioName, float delay, float pitch, float volume)
	{
		AudioClipController clipController = _CreateClipController(audioName);
		clipController.Play(_LoadClip(audioName), delay, pitch, volume, false);
		return clipController;
	}

	/// <summary>
	/// A clip already looping under the name is not started twice; its controller is returned.
	/// </summary>
	public AudioClipController PlayLoopingClip(string audioName, float delay, float pitch, float volume)
	{
		AudioClipController clipController;
		if (!_loopingClips.TryGetValue(audioName, out clipController))
		{
			clipController = _CreateClipController(audioName);
			clipController.Play(_LoadClip(audioName), delay, pitch, volume, true);
			_loopingClips.Add(audioName, clipController);
		}
		return clipController;
	}

	public void StopLoopingClip(string audioName)
	{
		AudioClipController clipController;
		if (_loopingClips.TryGetValue(audioName, out clipController))
		{
			_loopingClips.Remove(audioName);
			Destroy(clipController.gameObject);
		}
	}

	public void PauseAllLoopingSounds()
	{
		foreach (AudioClipController clipController in _loopingClips.Values)
		{
			clipController.Pause();
		}
	}

	public void ResumeAllLoopingSounds()
	{
		foreach (AudioClipController clipController in _loopingClips.Values)
		{
			clipController.Resume();
		}
	}

	private AudioClipController _CreateClipController(string audioName)
	{
		GameObject clipObject = new GameObject(audioName);
		clipObject.transform.parent = transform;
		clipObject.AddComponent<AudioSource>();
		return clipObject.AddComponent<AudioClipController>();
	}

	private AudioClip _LoadClip(string audioName)
	{
		return Resources.Load(Singleton<ResourceManager>.Instance.GetResourceByName(audioName), typeof(AudioClip)) as AudioClip;
	}
}
