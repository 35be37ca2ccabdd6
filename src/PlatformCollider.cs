using UnityEngine;

public class PlatformCollider : BrickCollider {
    private float _origYPos;

    // Use this for initialization
    new void Start () {
        // Local y is cached and restored below as local y, so the parent's offset is respected.
        _origYPos = gameObject.transform.localPosition.y;
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, _HandleGameReset);
    }

    //remove all listeners
    void OnDestroy() {
        //Singletons might destroy before this object, make sure check for instance existence
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, _HandleGameReset);
        }
    }

    private void _HandleGameReset(BaseEvent evt) {
        Vector3 pos = gameObject.transform.localPosition;
        pos.y = _origYPos;
        gameObject.transform.localPosition = pos;
    }
    
    new void Update () {
       // Platforms float only during play or termination, so menus and pauses in other states
       // leave them in place.
       if (Singleton<StateManager>.Instance.state == "GAME" || 
           Singleton<StateManager>.Instance.state == "TERMINATING") 
       {
            if (Singleton<VarManager>.Instance.GetVar<float>("FLOATING_SPEED") != 0f) 
            {
                Vector3 pos = transform.localPosition;
                // FLOATING_SPEED is in units per second; a negative value sinks the platform.
                pos.y += Singleton<VarManager>.Instance.GetVar<float>("FLOATING_SPEED") * Time.deltaTime;
                transform.localPosition = pos;
            }
       }
    }
}
