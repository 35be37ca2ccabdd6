// Stand-in for the offer wall service (no ad service here): requests are counted and answered "no offer wall", so no currency is earned.
using System;
using UnityEngine;

public class LocalOfferWallManager : MonoBehaviour, IOfferWallManager
{
	public int requests;

	public event Action<int> currencyEarned;

	public void Initialize()
	{
	}

	public bool ShowOfferWall()
	{
		requests++;
		return false;
	}
}
