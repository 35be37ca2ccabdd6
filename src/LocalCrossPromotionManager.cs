// Stand-in for the cross-promotion service (no ad service here): requests are counted and answered "nothing to promote".
using UnityEngine;

public class LocalCrossPromotionManager : MonoBehaviour, ICrossPromotionManager
{
	public int requests;

	public void Initialize()
	{
	}

	public bool ShowCrossPromotion()
	{
		requests++;
		return false;
	}
}
