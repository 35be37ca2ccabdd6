/*
 * Button that passes its item type and index to OnBtnClick subscribers when clicked.
 */
using UnityEngine;

public class ItemBuyBtn : MonoBehaviour
{
	public int itemType;
	public int itemIndex;


	void OnClick ()
	{
		if (OnBtnClick != null)
		{
			OnBtnClick(itemType,itemIndex);
		}
	}

	public event BtnEvent OnBtnClick;
	public delegate void BtnEvent(int iType,int iItem);
}
