using UnityEngine;
using System.Collections;

/// <summary>
/// Speech bubble with a title and lines of text that pops in and shrinks away, telling both its
/// own listeners (OnOpen, OnClose) and the game (TextBubbleEvent) once each tween is done.
/// </summary>
public class TextBubble : MonoBehaviour
{
	public delegate void TextBubbleHandler(TextBubble textBubble);

	public event TextBubbleHandler OnOpen;
	public event TextBubbleHandler OnClose;

	public UILabel titleLabel;
	public UILabel[] textLabels = new UILabel[0];

	/// <summary>
	/// Hides the bubble until Open.
	/// </summary>
	public void Init()
	{
		transform.localScale = Vector3.zero;
		Singleton<EventManager>.Instance.DispatchEvent(new TextBubbleEvent(TextBubbleEvent.INIT, this));
	}

	public void SetTitle(string title)
	{
		titleLabel.text = title;
	}

	/// <summary>
	/// One text per label, in order; labels beyond the texts are emptied.
	/// </summary>
	public void SetTexts(string[] texts)
	{
		for (int i = 0; i < textLabels.Length; i++)
		{
			textLabels[i].text = i < texts.Length ? texts[i] : "";
		}
	}

	public void Open()
	{
		_Scale(Vector3.one, 0.6f, iTween.EaseType.easeOutElastic, "_HandleOpenComplete");
	}

	public void Close()
	{
		_Scale(Vector3.zero, 0.3f, iTween.EaseType.easeInBack, "_HandleCloseComplete");
	}

	private void _Scale(Vector3 scale, float time, iTween.EaseType easeType, string onComplete)
	{
		Hashtable args = new Hashtable();
		args.Add("scale", scale);
		args.Add("islocal", true);
		args.Add("time", time);
		args.Add("easetype", easeType);
		args.Add("oncomplete", onComplete);
		iTween.ScaleTo(gameObject, args);
	}

	private void _HandleOpenComplete()
	{
		if (OnOpen != null)
		{
			OnOpen(this);
		}
		Singleton<EventManager>.Instance.DispatchEvent(new TextBubbleEvent(TextBubbleEvent.OPEN_COMPLETED, this));
	}

	private void _HandleCloseComplete()
	{
		if (OnClose != null)
		{
			OnClose(this);
		}
		Singleton<EventManager>.Instance.DispatchEvent(new TextBubbleEvent(TextBubbleEvent.CLOSE_COMPLETED, this));
	}
}
