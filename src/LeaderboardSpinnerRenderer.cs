/*
 * On start, finds the child object named "Label" and sets it to the localized "LOADING_HIGHSCORES"
 * text.
 */
using UnityEngine;

public class LeaderboardSpinnerRenderer : MonoBehaviour
{
    #region MonoBehaviour

    private void Start()
    {
        UILabel label = WBTools.FindChildByName(gameObject, "Label").GetComponent<UILabel>();
        if (label != null)
        {
            label.text = LanguageManager.Gets("LOADING_HIGHSCORES");
        }
    }

    #endregion
}
