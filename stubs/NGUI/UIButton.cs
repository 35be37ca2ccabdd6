// Stand-in for NGUI's interaction scripts (UIButton, UIImageButton, UIToggle, UIInput, UIPlaySound): a disabled button takes no clicks and shows its disabled sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	string mNormalSprite;
	string mDisabledSprite;
	bool mInitDone;

	/// <summary>Without a collider the button's own enabled flag stands for it.</summary>
	public bool isEnabled
	{
		get { return UICamera.Clickable(this); }
		set
		{
			if (isEnabled == value) return;
			if (collider != null) collider.enabled = value;
			else enabled = value;
			_UpdateSprite();
		}
	}

	/// <summary>Defaults to the sprite's name when the button starts.</summary>
	public string normalSprite
	{
		get { _Init(); return mNormalSprite; }
		set { _Init(); mNormalSprite = value; _UpdateSprite(); }
	}

	public string disabledSprite
	{
		get { return mDisabledSprite; }
		set { mDisabledSprite = value; _UpdateSprite(); }
	}

	void Awake() { _Init(); }

	UISprite _Sprite() { return (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>(); }

	void _Init()
	{
		if (mInitDone || _Sprite() == null) return;
		mInitDone = true;
		mNormalSprite = _Sprite().spriteName;
	}

	void _UpdateSprite()
	{
		string name = isEnabled ? mNormalSprite : mDisabledSprite;
		if (_Sprite() != null && !string.IsNullOrEmpty(name)) _Sprite().spriteName = name;
	}
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string disabledSprite;

	public bool isEnabled
	{
		get { return UICamera.Clickable(this); }
		set
		{
			if (isEnabled == value) return;
			if (collider != null) collider.enabled = value;
			else enabled = value;
			if (target == null) target = GetComponentInChildren<UISprite>();
			string name = value ? normalSprite : disabledSprite;
			if (target != null && !string.IsNullOrEmpty(name)) target.spriteName = name;
		}
	}
}

/// <summary>A click turns a toggle on or off; turning one on turns off the others of its group.</summary>
public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	public UIWidget activeSprite;
	bool mIsActive = true;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set { if (group == 0 || value || optionCanBeNone || !mStarted) _Set(value); }
	}

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		mIsActive = !startsActive;
		mStarted = true;
		_Set(startsActive);
	}

	void OnClick() { if (enabled) value = !value; }

	void _Set(bool state)
	{
		if (!mStarted) { startsActive = state; return; }
		if (mIsActive == state) return;
		if (group != 0 && state)
			foreach (UIToggle other in list.ToArray())
				if (other != this && other.group == group) other._Set(false);
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mValue = "";

	/// <summary>The text typed; the label shows it.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;
	public float pitch = 1f;

	void OnClick()
	{
		UIButton button = GetComponent<UIButton>();
		if (enabled && (button == null || button.isEnabled)) NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
