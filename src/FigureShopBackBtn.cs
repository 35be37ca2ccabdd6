/*
 * Forwards OnClick to OnBtnClick subscribers, and does nothing when none are attached.
 */
using UnityEngine;

public class FigureShopBackBtn : MonoBehaviour {

	public delegate void BtnEvent();
	public event BtnEvent OnBtnClick;

	private void OnClick() {
		if (OnBtnClick != null) {
			OnBtnClick();
		}
	}
}
