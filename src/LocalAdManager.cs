// Stand-in for the ad network (no ad service here): every interstitial and banner request is kept and answered "no ad".
using System.Collections.Generic;
using UnityEngine;

public class LocalAdManager : MonoBehaviour, IAdManager, IBannerAdManager
{
	/// <summary>
	/// The requests made, in order: "ShowAd", "ShowBannerAd", "HideBannerAd".
	/// </summary>
	public List<string> requests = new List<string>();

	public string id {
		get { return "LocalAdManager"; }
	}

	public bool interstitialOpened {
		get { return false; }
	}

	public void Initialize()
	{
	}

	public bool ShowAd()
	{
		requests.Add("ShowAd");
		return false;
	}

	public bool ShowBannerAd()
	{
		requests.Add("ShowBannerAd");
		return false;
	}

	public void HideBannerAd()
	{
		requests.Add("HideBannerAd");
	}
}
