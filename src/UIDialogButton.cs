/*
 * Forwards each click to the OnClickEvent subscribers, and does nothing when there are none.
 */
using UnityEngine;

public class UIDialogButton : MonoBehaviour
{
    public delegate void ClickEvent();
    public event ClickEvent OnClickEvent;

	private void OnClick()
    {
        if (OnClickEvent != null)
        {
            OnClickEvent();
        }
    }
}
