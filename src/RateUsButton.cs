/*
 * Click opens the review page through RatingsManager instead of a web view, and no WEBPAGE_OPENED
 * event is dispatched.
 */
using UnityEngine;

public class RateUsButton : OpenWebPageButton
{

	protected override void _GenerateUrl()
	{
		base._GenerateUrl();
	}

	protected override void OnClick()
	{
		Singleton<RatingsManager>.Instance.OpenReviewPage();
	}
}
