/*
 * Toggles a darkening sprite and its collider in response to game events. Start hides both,
 * applies defaultColor, and subscribes. BACKGROUND_DARKENED switches the sprite and collider
 * together, and DARKEN_ALPHA_CHANGED replaces the sprite's colour.
 */
using UnityEngine;

public class Darken : MonoBehaviour 
{
    public static Color defaultColor = new Color(0, 0, 0, 0.6f);
    
    UISprite _darkenSprite;
    BoxCollider _boxCollider;

	// Use this for initialization
	void Start () 
    {
        _darkenSprite = GetComponent<UISprite>();
        _boxCollider = GetComponent<BoxCollider>();

        _darkenSprite.enabled = false;
        _boxCollider.enabled = false;
        _darkenSprite.color = defaultColor;

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACKGROUND_DARKENED, _HandleBackgroundDarkened);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.DARKEN_ALPHA_CHANGED, _HandleAlphaChanged);
	}

    void OnDestroy()
    {
        // 因为有可能OnDestroy在EventManager的Instance被destroy后才调用，所以需要做个判断
        // 为什么会发生上面的情况？
        // 不在OnDestroy时remove的话，会有别的Component试图访问EventManager的Instance，结果还没注册消息就出错了
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACKGROUND_DARKENED, _HandleBackgroundDarkened);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.DARKEN_ALPHA_CHANGED, _HandleAlphaChanged);
        }
    }

    void _HandleBackgroundDarkened(BaseEvent evt)
    {
        // The event data must be a bool here, and a Color in the alpha handler, or the cast
        // throws. The alpha handler applies the whole Color, not only its alpha.
        bool darken = (bool)evt.data;
        _darkenSprite.enabled = darken;
        _boxCollider.enabled = darken;
    }

    public void _HandleAlphaChanged(BaseEvent evt)
    {
        Color color = (Color)evt.data;
        _darkenSprite.color = color;
    }
}
