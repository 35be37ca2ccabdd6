using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// AddAchievement takes the game's own Achievement type, while LoadAchievements reports the social
/// platform's IAchievement, so the two are not interchangeable.
/// </summary>
public interface IAchievementManager {
	
    // Inherited properties from MonoBehaviour
    GameObject gameObject { get; }
    /// <summary>
    /// A MonoBehaviour implementer satisfies these with its inherited members.
    /// </summary>
    Transform transform { get; }        
    
    
    /// <summary>
    /// Initialize the manager.
    /// </summary>
    void Initialize();
    
    /// <summary>
    /// Reports the progress of an achievement.
    /// </summary>
    /// <param name="achievementId">Achievement identifier.</param>
    /// <param name="percentCompleted">Percent completed.</param>
    void ReportProgress(string achievementId, double percentCompleted);
    
    /// <summary>
    /// Loads the achievements.
    /// </summary>
    /// <param name="callback">Callback.</param>
    void LoadAchievements(Action<IAchievement[]> callback);
    
    /// <summary>
    /// Adds the achievement.
    /// </summary>
    /// <param name="achievement">Achievement.</param>
    void AddAchievement(Achievement achievement);
    
    /// <summary>
    /// Resets the achievements.
    /// </summary>
    void ResetAchievements();
}
