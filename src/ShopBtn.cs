/*
 * Button that raises OnBtnClick when clicked, if anything is subscribed.
 */
using UnityEngine;

public class ShopBtn : MonoBehaviour
{
	void OnClick ()
	{
		if(OnBtnClick != null){

			OnBtnClick();
		}
	}

	public event BtnEvent OnBtnClick;

	public delegate void BtnEvent();
}
