/*
 * Hides the new-highscore label at start, then checks each frame until every ScoreItem has
 * finished counting up. At that point it shows the label once if the saved "Score_NewMaxOverall"
 * value is non-zero, and it stops checking.
 */
using UnityEngine;

public class NewHighscoreToggler : MonoBehaviour {
  public ScoreItem[] scoreItems;
  public GameObject newHighscoreLabel;

  private bool _newHighscoreCheckCompleted;

  private void Start() {
    newHighscoreLabel.SetActive(false);
  }

  private void Update() {
    if (!_newHighscoreCheckCompleted) {
      bool increasingValuesFinished = true;

      foreach (ScoreItem scoreItem in scoreItems) {
        if (!scoreItem.incrementFinished) {
          increasingValuesFinished = false;
        }
      }

      if (increasingValuesFinished) {
        if (Singleton<VarManager>.Instance.GetVar<float>("Score_NewMaxOverall") != 0) {
          newHighscoreLabel.SetActive(true);
        }

        // The flag is set whether or not the label was shown, so the decision is made exactly once
        // per component lifetime.
        _newHighscoreCheckCompleted = true;
      }
    }
  }
}
