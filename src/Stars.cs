/*
 * Keeps a decoration hidden far below the scene until the "TowerLevel" variable reaches 6. It then
 * activates the decoration and tweens it back to its original local position over two seconds.
 * RESET_GAME hides it again and allows it to show once more.
 */
using UnityEngine;

using System.Collections;

public class Stars : MonoBehaviour
{
    Vector3     _pos;
    bool        _showing;
    
    // Monobehavior

    void Start()
    {
        EventManager.Instance.AddEventListener(GameEvent.RESET_GAME,        _HandleResetGame);
        EventManager.Instance.AddEventListener("TowerLevel",                _HandleTowerLevelChanged);
        
        // Must be captured before _Reset moves the object to y -1000, or the hidden spot would
        // become the tween target.
        _pos        = transform.localPosition;
        
        _Reset();
    }
    
    void OnDestroy()
    {   
        if(EventManager.exists)
        {
            EventManager.Instance.RemoveEventListener(GameEvent.RESET_GAME,        _HandleResetGame);
            EventManager.Instance.RemoveEventListener("TowerLevel",                _HandleTowerLevelChanged);
        }
    }

    // Appearance
    private void _Reset()
    {
        _showing    = false;
        
        gameObject.SetActive(false);
        Vector3 pos         = _pos;
        pos.y               = -1000;
        gameObject.transform.localPosition      = pos;
    }

    // Event Listener
    
    void _HandleResetGame(BaseEvent evt)
    {
        _Reset();
    }
    
    void _HandleTowerLevelChanged(BaseEvent evt)
    {
        // Only level 6 exactly triggers this, and _showing stops repeated events from restarting
        // the tween.
        if(_showing == false && VarManager.Instance.GetVar<int>("TowerLevel") == 6)
        {
            _showing = true;
            
            gameObject.SetActive(true);
            
            Hashtable animArgs  = new Hashtable();
            animArgs.Add("time", 2);
            animArgs.Add("position", _pos);
            animArgs.Add("islocal", true);
            
            
            iTween.MoveTo(gameObject, animArgs);
        }
    }
}
