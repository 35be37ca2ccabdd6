using UnityEngine;

/// <summary>
/// Types out whatever text is set on the label beside it, a few characters per frame, raising
/// StartTyping when a new text begins and StopTyping once it is fully shown.
/// </summary>
public class UITypingLabel : MonoBehaviour
{
	public delegate void TypingHandler();

	public event TypingHandler StartTyping;
	public event TypingHandler StopTyping;

	public float charactersPerSecond = 40f;

	private UILabel _label;
	private string _text = "";
	private string _shownText = "";
	private float _typed;
	private bool _typing;

	private void Awake()
	{
		_label = GetComponent<UILabel>();
	}

	private void Update()
	{
		// A text that differs from what was last shown was set from outside, so it is typed anew.
		if (_label.text != _shownText)
		{
			_text = _label.text;
			_typed = 0;
			_typing = true;
			if (StartTyping != null)
			{
				StartTyping();
			}
		}

		if (_typing)
		{
			_typed += charactersPerSecond * Time.deltaTime;
			int length = Mathf.Min(_text.Length, (int) _typed);
			_shownText = _text.Substring(0, length);
			_label.text = _shownText;

			if (length == _text.Length)
			{
				_typing = false;
				if (StopTyping != null)
				{
					StopTyping();
				}
			}
		}
	}
}
