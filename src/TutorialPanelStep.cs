/*
 * Base for steps that show a text bubble. StartStep builds and opens the bubble, subclasses react
 * in _OnPanelOpen, and Continue closes it, which ends the step through OnTutorialStepDone once the
 * close has finished. The setters return the step, so texts, effect event and tap hint can be
 * chained while the step is being built, before StartStep runs.
 */
using UnityEngine;

public class TutorialPanelStep : TutorialStep {

	private string _mainText;
	private string _explanationText;
	private GameObject _panelObject;
	private bool _closing = false;
	private string _eventName;
	
	/// <summary>
	/// Set only after the bubble has finished opening; subclasses use it to ignore updates that
	/// come before then.
	/// </summary>
	protected bool _open = false;
	private bool _showTapToContinue = true;
	
	public TutorialPanelStep():base() {
	}
	
	public override void StartStep() {

		_panelObject = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_EXPLANATION_PANEL", new Vector3(0,0,0), GameObject.Find("CenterTutorialGUI"));
		// The tap hint stays hidden while the bubble opens and is shown, if wanted, in
		// _HandlePanelOnOpen.
		WBTools.FindChildByName(_panelObject, "TapToContinueLabel").SetActive(false);
		_panelObject.transform.localPosition = new Vector3(0, 75, 0);
		_panelObject.transform.localScale = new Vector3(1, 1, 1);
		
		_panelObject.GetComponent<TextBubble>().Init();
		
		_UpdateText();
		
		_panelObject.GetComponent<TextBubble>().OnOpen += _HandlePanelOnOpen;
		_panelObject.GetComponent<TextBubble>().Open();
	}
	
	public TutorialPanelStep SetText(string mainText, string explanationText) {
		_mainText = mainText;
		_explanationText = explanationText;
		
		_UpdateText();
		
		return this;
	}
	
	public TutorialPanelStep SetEffectEvent(string eventName) {
		_eventName = eventName;
		
		return this;
	}
	
	public TutorialPanelStep SetShowContinue(bool showTapToContinue) {
		_showTapToContinue = showTapToContinue;
		
		return this;
	}
	
	protected virtual void _OnPanelOpen() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.TUTORIAL_PANEL_OPEN, null));
		
		
		_DispatchTeacherSpeechEvent();
	}
	
	/// <summary>
	/// Uses the event name given through SetEffectEvent, or the neutral speech effect when none was
	/// set.
	/// </summary>
	protected virtual void _DispatchTeacherSpeechEvent() {
		if(_eventName != null) {
			Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(_eventName));
		} else {
			Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.TUTORIAL_MASTER_SPEAK_NEUTRAL));
		}
	}
	
	private void _UpdateText() {
		// Texts set before StartStep are only stored here and are pushed when StartStep calls this
		// again.
		if(_panelObject == null) {
			return;
		}
		
		_panelObject.GetComponent<TextBubble>().SetTexts(new string[] {_mainText, _explanationText});
	}
	
	public override void Continue ()
	{
		_ClosePanel();	
	}
	
	private void _ClosePanel() {
		// Repeated Continue calls do nothing once closing has begun; this needs the panel created
		// by StartStep.
		if(!_closing) {
			TextBubble panel = _panelObject.GetComponent<TextBubble>();
			panel.OnClose += _HandlePanelOnClose;
			panel.Close();
			_closing = true;
			
			if(_showTapToContinue){
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.TAP));
			}
		}
	}
	
	public override void CleanUp ()
	{
		if(_panelObject != null) {
			TextBubble panel = _panelObject.GetComponent<TextBubble>();
			panel.OnClose -= _HandlePanelOnClose;
			panel.OnOpen -= _HandlePanelOnOpen;
			
			Destroy(_panelObject);
		}
	}
	
	private void _HandlePanelOnClose(TextBubble textBubble) {
		_TutorialStepDone();
	}
	
	private void _HandlePanelOnOpen(TextBubble textBubble) {
		_open = true;
		_OnPanelOpen();
		WBTools.FindChildByName(_panelObject, "TapToContinueLabel").SetActive(_showTapToContinue);
	}
	
}
