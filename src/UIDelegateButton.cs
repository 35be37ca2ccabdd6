using UnityEngine;

/// <summary>
/// Button that raises Release, with the data set on it, when NGUI reports a click.
/// </summary>
public class UIDelegateButton : MonoBehaviour
{
	public delegate void UIDelegateButtonEventHandler(UIDelegateButton uiDelegateButton, object data);

	public event UIDelegateButtonEventHandler Release;

	private object _data;

	public void SetData(object data)
	{
		_data = data;
	}

	private void OnClick()
	{
		if (Release != null)
		{
			Release(this, _data);
		}
	}
}
