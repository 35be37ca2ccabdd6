/*
 * Flips isTop on each click and passes the new value to subscribers; since it starts false, the
 * first click reports true.
 */
using UnityEngine;

public class SwitchRankingButton : MonoBehaviour
{
    public delegate void ClickEvent(bool isTop);
    public event ClickEvent OnSwitchClickEvent;

    public bool isTop = false;
    public UILabel btnLabel;

    private void OnClick()
    {
        isTop = !isTop;

        if (OnSwitchClickEvent != null)
        {
            OnSwitchClickEvent(isTop);
        }
    }
}
