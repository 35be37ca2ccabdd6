using UnityEngine;

/// <summary>
/// Buy button whose label shows the price.
/// </summary>
public class UIBuyButton : MonoBehaviour
{
	public void SetLabelText(string text)
	{
		GetComponentInChildren<UILabel>().text = text;
	}
}
