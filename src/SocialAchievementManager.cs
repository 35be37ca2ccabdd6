using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Achievements through the platform's Social API. Placed in the scene, it sets itself as the
/// AchievementManager's implementation.
/// </summary>
public class SocialAchievementManager : MonoBehaviour, IAchievementManager {
	private List<Achievement> _achievements = new List<Achievement>();

	void Awake() {
		Singleton<AchievementManager>.Instance.achievementManagerImplementation = this;
	}

	public void Initialize() {
		Social.localUser.Authenticate(_HandleAuthenticated);
	}

	public void ReportProgress(string achievementId, double percentCompleted) {
		Social.ReportProgress(achievementId, percentCompleted, _HandleProgressReported);
	}

	public void LoadAchievements(Action<IAchievement[]> callback) {
		Social.LoadAchievements(callback);
	}

	public void AddAchievement(Achievement achievement) {
		_achievements.Add(achievement);
	}

	/// <summary>
	/// The platform keeps its progress; here the achievements are only reported again when completed.
	/// </summary>
	public void ResetAchievements() {
		foreach (Achievement achievement in _achievements) {
			achievement.reported = false;
		}
	}

	private void _HandleAuthenticated(bool success) {
		Debug.Log("Achievements: local user " + (success ? "signed in" : "not signed in"));
	}

	private void _HandleProgressReported(bool success) {
		if (!success) {
			Debug.Log("Achievements: progress not reported");
		}
	}
}
