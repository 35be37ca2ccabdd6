using UnityEngine;

/// <summary>
/// Counts the number on the label beside it up from one value to another over duration seconds.
/// </summary>
public class UIVarIncrementerLabel : MonoBehaviour
{
	public float duration = 1f;

	private UILabel _label;
	private int _from;
	private int _to;
	private float _time;
	private bool _incrementFinished = true;

	public bool incrementFinished
	{
		get { return _incrementFinished; }
	}

	public void startIncrement(int from, int to)
	{
		_label = GetComponent<UILabel>();
		_from = from;
		_to = to;
		_time = 0;
		_incrementFinished = false;
		_label.text = from.ToString();
	}

	private void Update()
	{
		if (_incrementFinished)
		{
			return;
		}

		_time += Time.deltaTime;
		float progress = Mathf.Min(1f, _time / duration);
		_label.text = Mathf.RoundToInt(Mathf.Lerp(_from, _to, progress)).ToString();
		_incrementFinished = progress >= 1f;
	}
}
