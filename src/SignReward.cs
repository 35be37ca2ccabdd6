/*
 * One day cell of the sign-in strip. Init resets the day label to its normal size and colour,
 * SetToday enlarges and recolours it and shows the today text, and SetActive toggles the active
 * icon sprite.
 */
using UnityEngine;

public class SignReward : MonoBehaviour {

    public UISprite activeIconSprite;
    public UILabel dayLabel;
    public UILabel coinLabel;

    public void Init()
    {
        dayLabel.height = 35;
        dayLabel.width = 35;
        dayLabel.color = new Color32(83, 19, 8, 255);
    }

    public void SetActive(bool active)
    {
        activeIconSprite.enabled = active;
    }

    public void SetToday()
    {
        dayLabel.height = 50;
        dayLabel.width = 50;
        dayLabel.color = new Color32(176, 71, 51, 255);
        dayLabel.text = "今天";
    }
}
