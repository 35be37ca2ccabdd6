using UnityEngine;

/// <summary>
/// Talks to the game's server: sends the activation code and posts LogUtil's records, each to its
/// own path under serverUrl as the form field "info".
/// </summary>
public class HttpBusiness : Singleton<HttpBusiness>
{
	/// <summary>
	/// The server's base address, ending in "/"; the host points it at its server.
	/// </summary>
	public static string serverUrl = "http://127.0.0.1/";

	/// <summary>
	/// The code is stored as ActivationCode, which the activation info carries; the server's answer is
	/// in the returned WWW.
	/// </summary>
	public WWW SendActivationString(string activationCode)
	{
		Singleton<VarManager>.Instance.SetVar<string>("ActivationCode", activationCode);
		return _Post("activation", Singleton<LogUtil>.Instance.GetActivationInfo());
	}

	public void PostLoginInfo()
	{
		_Post("login", Singleton<LogUtil>.Instance.GetLoginInfo());
	}

	public void PostLogoutInfo()
	{
		_Post("logout", Singleton<LogUtil>.Instance.GetLogoutInfo());
	}

	public void PostNewMaxScoreInfo()
	{
		_Post("new_max_score", Singleton<LogUtil>.Instance.GetNewMaxScoreInfo());
	}

	public void PostLevelInfo()
	{
		_Post("level", Singleton<LogUtil>.Instance.GetLevelInfo());
	}

	public void PostGoldChangeInfo()
	{
		_Post("gold_change", Singleton<LogUtil>.Instance.GetGoldChangeInfo());
	}

	public void PostItemChangeInfo()
	{
		_Post("item_change", Singleton<LogUtil>.Instance.GetItemChangeInfo());
	}

	public void PostTaskInfo()
	{
		_Post("task", Singleton<LogUtil>.Instance.GetTaskInfo());
	}

	public void PostPrepaidInfo()
	{
		_Post("prepaid", Singleton<LogUtil>.Instance.GetPrepaidInfo());
	}

	public void PostYuanbaoGainInfo()
	{
		_Post("yuanbao_gain", Singleton<LogUtil>.Instance.GetYuanbaoGainInfo());
	}

	public void PostYuanbaoUseInfo()
	{
		_Post("yuanbao_use", Singleton<LogUtil>.Instance.GetYuanbaoUseInfo());
	}

	private WWW _Post(string path, string info)
	{
		WWWForm form = new WWWForm();
		form.AddField("info", info);
		return new WWW(serverUrl + path, form);
	}
}
