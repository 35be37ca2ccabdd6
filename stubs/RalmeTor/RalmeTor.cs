// Stand-in for the RalmeTor social SDK (no SDK service here): keeps the login, the player's own info and rank
// scores it was told, and answers rank requests from them through the callback, a frame later, as the SDK does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class RalmeTor
{
	private static string _account;
	private static string _name = string.Empty;
	private static string _photo = string.Empty;
	/// <summary>The player's score per rank id.</summary>
	private static Dictionary<int, int> _scores = new Dictionary<int, int>();

	public static int shownPage;

	/// <summary>Logs in with the account given; an empty one logs in as this device's guest.</summary>
	public static void Login(string account)
	{
		_account = string.IsNullOrEmpty(account) ? SystemInfo.deviceUniqueIdentifier : account;
	}

	public static void Show(int page)
	{
		shownPage = page;
	}

	public static string GetDeviceInfo()
	{
		Dictionary<string, object> info = new Dictionary<string, object>();
		info.Add("udid", SystemInfo.deviceUniqueIdentifier);
		info.Add("os_name", Environment.OSVersion.Platform.ToString());
		info.Add("os_ver", Environment.OSVersion.VersionString);
		info.Add("device_width", Screen.width);
		info.Add("device_height", Screen.height);
		if (_account != null)
		{
			info.Add("account_id", _account);
		}
		return JsonSerializer.Serialize(info);
	}

	public static void SetSelfInfo(string name, string photo, int sex, MonoBehaviour obj = null, Action<string> callback = null)
	{
		_name = name;
		_photo = photo;
	}

	public static void SetMyRankScore(int rankId, int type, int score, MonoBehaviour obj, Action<string> callback)
	{
		if (_account != null)
		{
			_scores[rankId] = score;
		}
	}

	/// <summary>The rank list around the player: here the player's own entry, if a score was set.</summary>
	public static void GetMyRank(int rankId, int type, int count, MonoBehaviour obj, Action<string> callback)
	{
		_Answer(obj, callback, 6, _RankList(rankId));
	}

	public static void GetWholeRank(int rankId, int type, int start, int count, MonoBehaviour obj, Action<string> callback)
	{
		_Answer(obj, callback, 5, start <= 1 ? _RankList(rankId) : new List<object>());
	}

	private static List<object> _RankList(int rankId)
	{
		List<object> list = new List<object>();
		if (_scores.ContainsKey(rankId))
		{
			list.Add(new Dictionary<string, object> { { "Account", _account }, { "Name", _name }, { "Photo", _photo }, { "Rank", 1 }, { "Score", _scores[rankId] } });
		}
		return list;
	}

	/// <summary>Not logged in gives ErrCode 1 and no data.</summary>
	private static void _Answer(MonoBehaviour obj, Action<string> callback, int opCode, List<object> rankList)
	{
		Dictionary<string, object> answer = new Dictionary<string, object>();
		answer.Add("ErrCode", _account == null ? 1 : 0);
		answer.Add("OpCode", opCode);
		if (_account != null)
		{
			answer.Add("MyAccount", _account);
			answer.Add("RankList", rankList);
		}
		obj.StartCoroutine(_AnswerNextFrame(callback, JsonSerializer.Serialize(answer)));
	}

	private static IEnumerator _AnswerNextFrame(Action<string> callback, string json)
	{
		yield return null;
		callback(json);
	}
}
