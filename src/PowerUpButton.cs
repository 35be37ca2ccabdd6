/*
 * Dims the button's background to half opacity while the Mana variable is zero or below, and
 * restores full opacity otherwise. It rechecks whenever a Mana event fires. Start calls the
 * handler once with null, so the first look already matches the current mana.
 */
using UnityEngine;

public class PowerUpButton : MonoBehaviour
{
    private const float _DISABLED_ALPHA = 0.5f;
	private const float _SCALING_DECREASE_FACTOR = 0.2f;
    private UISprite _background;
    
	private Vector3 _originalLocalScale;
	private float _timeOffset;
		
	private float originX;
	
	void Start () 
	{
		_background = WBTools.FindChildByName(gameObject, "Background").GetComponent<UISprite>();
		
        Singleton<EventManager>.Instance.AddEventListener("Mana", new DelegateEventHandler(_HandleManaChanged));
        _HandleManaChanged(null);
           
		_timeOffset = Random.Range(0f,2f);
		_originalLocalScale = transform.localScale;	
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener("Mana", new DelegateEventHandler(_HandleManaChanged));
	}

    // Handler for when the game mana changes - toggle active or in-active state
    private void _HandleManaChanged(BaseEvent evt)
    {
        // The handler reads the variable from VarManager rather than from the event, so a null
        // event works here.
        if (Singleton<VarManager>.Instance.GetVar<int>("Mana") <= 0)
        {
            _SetAlphaValues(_DISABLED_ALPHA);
        }
        else if (Singleton<VarManager>.Instance.GetVar<int>("Mana") > 0)
        {
            _SetAlphaValues(1f);
        }
    }

    // Sets the alpha transparency values for each object in the parent button
    private void _SetAlphaValues(float alphaValue) 
    {
        _background.alpha = alphaValue;
    }
}
