// Stand-in for Prime31's EtceteraAndroidManager (receives the Android plug-in's answers): the review prompt's
// answer arrives as a message to this object, which raises the matching event.
using System;
using UnityEngine;

public class EtceteraAndroidManager : MonoBehaviour
{
	public static event Action askForReviewDontAskAgainEvent;
	public static event Action askForReviewRemindMeLaterEvent;
	public static event Action askForReviewWillOpenMarketEvent;

	public void askForReviewDontAskAgain(string empty)
	{
		if (askForReviewDontAskAgainEvent != null) askForReviewDontAskAgainEvent();
	}

	public void askForReviewRemindMeLater(string empty)
	{
		if (askForReviewRemindMeLaterEvent != null) askForReviewRemindMeLaterEvent();
	}

	public void askForReviewWillOpenMarket(string empty)
	{
		if (askForReviewWillOpenMarketEvent != null) askForReviewWillOpenMarketEvent();
	}
}
