/*
 * A row in a score display that counts its label up from 0 to the chosen score var when it starts.
 * It exposes whether that count has finished, which NewHighscoreToggler polls.
 */
using UnityEngine;

public class ScoreItem : MonoBehaviour {
  public UIVarIncrementerLabel uiVarIncrementLabel;
  public UILabel nameLabel;
  public UILabel valueLabel;

  public VarPicker scoreValuePicker;
  public VarPicker scoreNewHighscorePicker;

  private bool _checkForIncrementFinish;

  public bool incrementFinished {
    get { return uiVarIncrementLabel.incrementFinished; }
  }

  private void Start() {
    _checkForIncrementFinish = true;
    // The float score is cast to int, which truncates: a value of 12.9 counts up to 12.
    uiVarIncrementLabel.startIncrement(0, (int)Singleton<VarManager>.Instance.GetVarFloat(scoreValuePicker.selected));
  }

  private void Update() {
    if (_checkForIncrementFinish && uiVarIncrementLabel.incrementFinished) {
      _checkForIncrementFinish = false;
    }
  }
}
