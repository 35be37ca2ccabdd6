/*
 * Level-up popup. _Init looks up the child objects, starts their staggered slide-ins, fills in the
 * text, builds the stars and counts the coin label up from 0 to the previous level's reward. When
 * that count finishes, the seal stamps in, particles play and the popup shakes. Next removes its
 * own handler and asks PopupManager to close the popup. Subclasses change the text and add steps
 * through the virtual hooks.
 */
using UnityEngine;
using System.Collections;

public class LevelUpPopup : BasePopup
{
	protected GameObject _title;
	protected GameObject _wizardTitle;
	protected GameObject _wizardTitle2;
	protected GameObject _seal;
	protected GameObject _levelCount;
	protected GameObject _earnedLabel;
	protected GameObject _starContainer;
	protected GameObject _sunRays;
	protected GameObject _nextButton;
	protected GameObject _coins;
	protected GameObject _manaMeter;
	protected GameObject _coinsLabel;
	protected GameObject _messageText;
	protected GameObject _diploma;
	protected GameObject _diplomaBackgroundContainer;
	protected GameObject _diplomaBackground;
	private Vector3 _diplomaBackgroundScale;
	/// <summary>
	/// Base delay for every slide-in in _InitAnimations; it is also sent with LEVEL_UP_START.
	/// </summary>
	protected float _delay = .5f;
	private ArrayList _stars = new ArrayList();

	public LevelUpPopup() : base()
	{

	}

	override protected void _Cleanup()
	{
		_nextButton.GetComponent<UIDelegateButton>().Release -= _HandleNext;
	}

	override protected void _Init()
	{
		WBTools.AddFontChanger(gameObject);
		// Order matters: _InitAnimations needs the references from _InitGameObjects and uses each
		// object's current position as its target.
		_InitGameObjects();
		_InitAnimations();
		_InitContent();
	}

	virtual protected void _InitGameObjects()
	{
		_title = WBTools.FindChildByName(gameObject, "CongratulationsText");
		_wizardTitle = WBTools.FindChildByName(gameObject, "WizardTitleLabel");
		_wizardTitle2 = WBTools.FindChildByName(gameObject, "WizardTitleLabel2");
		_seal = WBTools.FindChildByName(gameObject, "Seal");
		_levelCount = WBTools.FindChildByName(_seal, "LevelCountLabel");
		_earnedLabel = WBTools.FindChildByName(gameObject, "EarnedLabel");
		_diploma = WBTools.FindChildByName(gameObject, "Diploma");
		_diplomaBackgroundContainer = WBTools.FindChildByName(_diploma, "BackgroundContainer");
		_starContainer = WBTools.FindChildByName(gameObject, "StarContainer");
		_nextButton = WBTools.FindChildByName(gameObject, "NextButton");
		_coins = WBTools.FindChildByName(gameObject, "Coins");
		_coinsLabel = WBTools.FindChildByName(_coins, "CoinsValueLabel");
		_messageText = WBTools.FindChildByName(gameObject, "MessageText");
	}

	virtual protected void _InitAnimations()
	{
		// Each object jumps 1000 units down and eases back, staggered 0.1 s apart from _delay: the
		// title arrives at 0.5 s, the coins at 0.9 s and Next at 2.0 s.
		_AnimateIn(_title, new Vector3(0, -1000, 0), 0 + _delay);
		_AnimateIn(_wizardTitle, new Vector3(0, -1000, 0), .1f + _delay);
		_AnimateIn(_wizardTitle2, new Vector3(0, -1000, 0), .2f + _delay);
		_AnimateIn(_diploma, new Vector3(0, -1000, 0), .2f + _delay);
		_AnimateIn(_starContainer, new Vector3(0, -1000, 0), .2f + _delay);
		_AnimateIn(_earnedLabel, new Vector3(0, -1000, 0), .3f + _delay);
		_AnimateIn(_coins, new Vector3(0, -1000, 0), .4f + _delay);

		if (_AnimateMessageImmediatly())
		{
			_AnimateIn(_messageText, new Vector3(0, -1000, 0), 1.4f + _delay);
		}

		_AnimateIn(_nextButton, new Vector3(0, -1000, 0), 1.5f + _delay);
	}

	virtual protected bool _AnimateMessageImmediatly()
	{
		return true;
	}

	virtual protected void _InitContent()
	{
		// The selected world's name is itself the var key for that world's level id. The previous
		// level supplies the star count, the diploma background and the coin reward.
		string worldName = Singleton<VarManager>.Instance.GetVar<string>("SelectedWorld");
		int levelId = Singleton<VarManager>.Instance.GetVar<int>(worldName);
		WorldLevel prevlevel = Singleton<WorldManager>.Instance.currentWorld.previousLevel;
		float starAmount = prevlevel.levelValue;
		
		// Levels below finalWorldLevel get the regular texts; finalWorldLevel and above get the
		// master texts.
		if (levelId < Singleton<SettingsManager>.Instance.finalWorldLevel)
		{
			_title.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("LEVEL_UP_TITLE");
			_messageText.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("LEVEL_UP_MESSAGE");
			_wizardTitle2.GetComponent<UILabel>().text = Singleton<WorldManager>.Instance.currentWorld.GetName() + " " +  Singleton<LanguageManager>.Instance.GetById("DIPLOMA_TITLE");
		}
		else
		{
			_title.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("MASTER_LEVEL_UP_TITLE");
			_messageText.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("MASTER_LEVEL_UP_MESSAGE");
			_wizardTitle2.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("MASTER_TITLE") +" " +  Singleton<WorldManager>.Instance.currentWorld.GetName();
		}

		_wizardTitle.GetComponent<UILabel>().text = Singleton<WorldManager>.Instance.currentWorld.GetName();
		_levelCount.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.GetById("DIPLOMA_LABEL" + levelId);
		_coinsLabel.GetComponent<UILabel>().text = "0";
		_diplomaBackground = NGUITools.AddChild(_diplomaBackgroundContainer, Singleton<ResourceManager>.Instance.GetByName("DIPLOMA_BACKGROUND" + prevlevel.id));

		_AddStars(starAmount);

		// The seal stays hidden until the coin count finishes and _ShowSeal scales it in.
		_seal.SetActive(false);

		// Counts from 0 to coinsReward over 1 s after a 1 s delay; iTween calls the three handlers
		// on this object by name.
		Hashtable args = new Hashtable();
		args.Add("from", 0);
		args.Add("to", prevlevel.coinsReward);
		args.Add("time", 1);
		args.Add("delay", 1);
		args.Add("onstart", "_HandleCoinTweenStart");
		args.Add("oncomplete", "_HandleCoinTweenComplete");
		args.Add("onupdate", "_UpdateCoinTween");
		iTween.ValueTo(gameObject, args);

		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.LEVEL_UP_START, null, _delay));

		// Subscribed last; both _HandleNext and _Cleanup remove it.
		_nextButton.GetComponent<UIDelegateButton>().Release += _HandleNext;
	}

	/// <summary>
	/// Destroys any previous stars, then lays them out 45 units apart in one row, or in two rows
	/// when amount exceeds 6. For 8 there are two rows of Ceil(8/2) = 4: the first row runs from x
	/// = -90 at y = 45, and the second is shifted by +25 because 8 is even, so it runs from x = -65
	/// at y = 0. For 3 there is one row at x = -67.5, -22.5, 22.5 and y = 22.5. Zero creates no
	/// stars.
	/// </summary>
	private void _AddStars(float amount, bool locked = false)
	{
		foreach(GameObject star in _stars)
		{
			Destroy(star);
		}

		_stars = new ArrayList();

		float amountLeft = amount;		
		float rows = amount > 6 ? 2 : 1;

		for (int j = 0; j < rows; j ++)
		{

			// The first row gets the rounded-up half and the second takes what is left, so 7
			// splits into 4 and 3.
			float starsInRow = Mathf.Min(amountLeft, Mathf.Ceil(amount/rows));
			amountLeft -= starsInRow;

			float offsetX = starsInRow > 1 ? -(starsInRow / 2) * 45 : 0;
			if (j > 0 && amount % 2 == 0) 
			{
				offsetX += 25;
			}

			float offsetY = 45 * rows / 2;

			for (int i = 0; i < starsInRow; i ++)
			{

				GameObject starGo = NGUITools.AddChild(_starContainer, Singleton<ResourceManager>.Instance.GetByName("STAR"));
				Star star = starGo.GetComponent<Star>();
				star.locked = locked;
				starGo.transform.localPosition = new Vector3(i * 45 + offsetX, - j * 45 + offsetY);
				_stars.Add(starGo);
			}
		}
	}

	/// <summary>
	/// iTween passes interpolated values as floats; the count is shown as a whole number.
	/// </summary>
	private void _UpdateCoinTween(float val)
	{
		_coinsLabel.GetComponent<UILabel>().text = Mathf.RoundToInt(val).ToString();
	}

	private void _HandleCoinTweenStart()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.START_COIN_LOOP, null, 0));
	}

	private void _HandleCoinTweenComplete()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.STOP_COIN_LOOP, EffectEvent.NATURAL, 0));
		_ShowSeal();
	}

	virtual protected void _HandleNext(UIDelegateButton uiDelegateButton, object data)
	{
		// Unsubscribes before closing, so further presses no longer reach this handler.
		_nextButton.GetComponent<UIDelegateButton>().Release -= _HandleNext;
		Singleton<PopupManager>.Instance.ClosePopup(gameObject);
	}
	
	/// <summary>
	/// Looks the seal up again by name, starts it at scale 20 and shrinks it to 1 over 0.2 s. When
	/// the tween finishes, _HandleAnimateInComplete runs on this popup.
	/// </summary>
	private void _ShowSeal()
	{
		GameObject seal = WBTools.FindChildByName(gameObject, "Seal");
		seal.transform.localScale = new Vector3(20, 20, 20);
		seal.SetActive(true);
		Hashtable args = new Hashtable();
		args.Add("time", 0.2f);
		args.Add("islocal", true);
		args.Add("ignoretimescale", false);
		args.Add("easetype", iTween.EaseType.easeInCirc);
		args.Add("oncompletetarget", gameObject);
		args.Add("oncomplete", "_HandleAnimateInComplete");
		args.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
		iTween.ScaleTo(seal, args);
	}
	
	/// <summary>
	/// Runs once the seal has landed; it plays the star particles, shakes the popup and announces
	/// LEVEL_SEAL_SHOWN.
	/// </summary>
	private void _HandleAnimateInComplete()
	{
		GameObject starParticle = WBTools.FindChildByName(gameObject, "StarParticle");
		starParticle.GetComponent<ParticleSystem>().Play();
		_Shake();

		Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.LEVEL_SEAL_SHOWN, null, 0));
	}
	
	private void _UpdateRays()
	{
		
	}

	/// <summary>
	/// Uses go's current local position as the resting target, so go should be at rest when this is
	/// called; a call during an earlier tween would settle it at a mid-flight point. The slide-in
	/// lasts 0.6 s.
	/// </summary>
	protected void _AnimateIn(GameObject go, Vector3 offset, float delay)
	{
		Vector3 originalPos = go.transform.localPosition;
		go.transform.localPosition = originalPos + offset;
		_Animate(go, originalPos, .6f, delay);
	}

	/// <summary>
	/// If a completion handler is given, it is sent to this popup rather than to go, which is why
	/// subclass handlers such as _HandleShowSilhouetteComplete are defined on the popup.
	/// </summary>
	protected void _Animate(GameObject go, Vector3 pos, float time, float delay = 0, string onCompleteHandler = null)
	{
		Hashtable args = new Hashtable();
		args.Add("time", time);
		args.Add("islocal", true);
		args.Add("delay", delay);
		args.Add("ignoretimescale", false);
		args.Add("position", pos);
		args.Add("easetype", iTween.EaseType.easeOutBack);
		if (onCompleteHandler != null)
		{
			args.Add("oncomplete", onCompleteHandler);
			args.Add("oncompletetarget", gameObject);
		}
		iTween.MoveTo(go, args);
	}

	/// <summary>
	/// Shakes the whole popup by 0.02 on x and y for 0.3 s.
	/// </summary>
	void _Shake()
	{
		Hashtable args = new Hashtable();

		args.Add("time", 0.3f);
		args.Add("amount", new Vector3(.02f, .02f, 0));
		args.Add("easetype", "linear");

		iTween.ShakePosition(gameObject, args);
	}
}
