using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Front for the achievement implementation (which sets itself here); keeps the game's
/// achievements and reports each one through the implementation when it is completed.
/// </summary>
public class AchievementManager : Singleton<AchievementManager> {
	private IAchievementManager _achievementManagerImplementation;
	private List<Achievement> _achievements = new List<Achievement>();

	public IAchievementManager achievementManagerImplementation {
		get { return _achievementManagerImplementation; }
		set { _achievementManagerImplementation = value; }
	}

	public void Initialize() {
		_achievementManagerImplementation.Initialize();
	}

	public void RegisterAchievement(string achievementId, ObjectiveTarget[] targets, int pointsValue = 0) {
		Achievement achievement = new Achievement(achievementId, pointsValue);
		foreach (ObjectiveTarget target in targets) {
			achievement.AddTarget(target);
		}
		_achievements.Add(achievement);
		_achievementManagerImplementation.AddAchievement(achievement);
	}

	/// <summary>
	/// Achievements the platform has completed are not reported again; the others are reported if
	/// they are completed already.
	/// </summary>
	public void LoadProgress() {
		_achievementManagerImplementation.LoadAchievements(_HandleAchievementsLoaded);
	}

	private void _HandleAchievementsLoaded(IAchievement[] loadedAchievements) {
		foreach (IAchievement loadedAchievement in loadedAchievements) {
			foreach (Achievement achievement in _achievements) {
				if (achievement.id == loadedAchievement.id && loadedAchievement.completed) {
					achievement.reported = true;
				}
			}
		}
		foreach (Achievement achievement in _achievements) {
			achievement.ReportIfCompleted();
		}
	}
}
