/*
 * Clicking raises OnBtnClick with this button's tabIndex, if anyone has subscribed.
 */
using UnityEngine;

public class ShopTabBtn : MonoBehaviour
{
    public int tabIndex;

    public delegate void BtnEvent(int index);
    public event BtnEvent OnBtnClick;

    void OnClick()
    {
        if (OnBtnClick != null)
        {
            OnBtnClick(tabIndex);
        }
    }
}
