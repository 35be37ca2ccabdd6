// Stand-in for Unity's UnityEngine.Social and UnityEngine.SocialPlatforms (engine not available here): a local user who is not signed in; reports fail and are kept, loads answer empty.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public string userName { get { return "Player"; } }
			public string id { get { return "0"; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}

		static readonly ILocalUser _localUser = new LocalUser();
		/// <summary>The progress reported, by achievement id.</summary>
		public static readonly List<KeyValuePair<string, double>> reported = new List<KeyValuePair<string, double>>();

		public static ILocalUser localUser { get { return _localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reported.Add(new KeyValuePair<string, double>(achievementID, progress));
			callback(false);
		}
		public static void LoadAchievements(Action<IAchievement[]> callback) { callback(new IAchievement[0]); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum UserScope { Global, FriendsOnly }
	public enum TimeScope { Today, Week, AllTime }

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		bool completed { get; }
	}
}
