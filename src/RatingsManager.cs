/*
 * Decides when to show an in-app review prompt and records the user's answer. Init registers two
 * persisted vars, a request timestamp and a never-ask flag. CheckForRating reads both vars, and
 * the plugin's review events update the flag.
 */
using System;
using UnityEngine;

public class RatingsManager : Singleton<RatingsManager> {
  private const int HOURS_BETWEEN_RATING_REQUEST = 24;

  private void Start() {
    EtceteraAndroidManager.askForReviewDontAskAgainEvent += _HandleDontAskAgain;
    EtceteraAndroidManager.askForReviewRemindMeLaterEvent += _HandleRemindMeLater;
    EtceteraAndroidManager.askForReviewWillOpenMarketEvent += _HandleOpenMarket;
  }

  private void OnDestroy() {
    EtceteraAndroidManager.askForReviewDontAskAgainEvent -= _HandleDontAskAgain;
    EtceteraAndroidManager.askForReviewRemindMeLaterEvent -= _HandleRemindMeLater;
    EtceteraAndroidManager.askForReviewWillOpenMarketEvent -= _HandleOpenMarket;
  }

  public void Init() {
    // CheckForRating reads both of these vars. Registering them with SaveDataManager keeps their
    // values across sessions.
    Singleton<VarManager>.Instance.RegisterVar(new VarData<int>("TIME_OF_RATE_REQUEST", 0));
    Singleton<VarManager>.Instance.RegisterVar(new VarData<bool>("DONT_ASK_FOR_RATE_AGAIN", false));

    Singleton<SaveDataManager>.Instance.RegisterVar("TIME_OF_RATE_REQUEST");
    Singleton<SaveDataManager>.Instance.RegisterVar("DONT_ASK_FOR_RATE_AGAIN");

    Singleton<SaveDataManager>.Instance.RegisterSaveEvent("TIME_OF_RATE_REQUEST");
    Singleton<SaveDataManager>.Instance.RegisterSaveEvent("DONT_ASK_FOR_RATE_AGAIN");
  }

  public bool CheckForRating(string title, string message) {
    bool DONT_ASK_FOR_RATE_AGAIN = Singleton<VarManager>.Instance.GetVar<bool>("DONT_ASK_FOR_RATE_AGAIN");
    if (DONT_ASK_FOR_RATE_AGAIN) {
      Debug.Log("Dont ask for review again");
      return false;
    }

    // Seconds since the Unix epoch, stored as an int so it can be compared with the saved
    // timestamp.
    int curTime = Convert.ToInt32(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
    int TIME_OF_RATE_REQUEST = Singleton<VarManager>.Instance.GetVar<int>("TIME_OF_RATE_REQUEST");
    int timePassed = curTime - TIME_OF_RATE_REQUEST;

    // The threshold is 24 * 60 * 60 = 86400 seconds. The default timestamp of 0 makes the first
    // check pass.
    if (timePassed > HOURS_BETWEEN_RATING_REQUEST * 60 * 60) {
      // The time is stamped before the prompt opens, so whatever the user chooses, the next prompt
      // waits at least another 24 hours.
      Singleton<VarManager>.Instance.SetVar("TIME_OF_RATE_REQUEST", curTime);
      EtceteraAndroid.askForReviewNow(title, message, false);
      return true;
    }

    return false;
  }

  public void OpenReviewPage() {
    Debug.Log("OpenReviewPage Regular");
    EtceteraAndroid.openReviewPageInPlayStore(false);
  }

  #region Rating callbacks
  /// <summary>
  /// Declining and opening the market both set the flag for good, so CheckForRating returns false
  /// from then on.
  /// </summary>
  private void _HandleDontAskAgain() {
    Singleton<VarManager>.Instance.SetVar("DONT_ASK_FOR_RATE_AGAIN", true);
  }

  /// <summary>
  /// Leaves the timestamp untouched, so the prompt can come back once 24 hours have passed since it
  /// was shown.
  /// </summary>
  private void _HandleRemindMeLater() {
    // Do nothing
  }

  private void _HandleOpenMarket() {
    Singleton<VarManager>.Instance.SetVar("DONT_ASK_FOR_RATE_AGAIN", true);
  }  
  #endregion
}
