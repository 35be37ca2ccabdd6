/*
 * Slides this panel sideways as the game state changes. It moves to local x 100 at once for the
 * START, MAIN and INTRO states, and animates to local x -65 when GAME begins. Any other state name
 * leaves it where it is. Awake subscribes to the state event, and OnDestroy unsubscribes only if
 * the event manager still exists, so teardown never touches a missing manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoostButtonsPanel : MonoBehaviour
{
    private const int HIDDEN_X = 100;
    private const int SHOWN_X = -65;

    private static Dictionary<string,int> ct;

    // Listens for game state changes
    void Awake() 
    {
        Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, new DelegateEventHandler(_HandleStateChange));
    }

    // Called before the first frame update
    void Start()
    {

    }

    void OnDestroy()
    {
        if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, new DelegateEventHandler(_HandleStateChange));
    }

    // Called on every frame
    void Update()
    {   
    }

    // Handler for when the game state changes 
    void _HandleStateChange(BaseEvent evt)
    {
        string targetState = (evt as StateEvent).stateName;
        switch (targetState)
        {
            case "START":
            case "MAIN":
            case "INTRO":
                // Menu states hide the panel with a zero-length move, so it is already out of view
                // when those screens appear.
                Hide(true);
                break;

            case "GAME":
                Show(false);
                break;
        }
    }

    // Hides the battle button container
    private void Hide( bool instant = false )
    {
        Hashtable param = new Hashtable();
        // The duration is 0 seconds when instant and 0.2 seconds otherwise; only local x is
        // tweened, so y and z keep their values.
        param.Add("time", instant ? 0.20f * 0f : 0.20f);
        param.Add("islocal", true);
        param.Add("x", HIDDEN_X);
        iTween.MoveTo(gameObject, param);
    }

    // Shows the battle button container
    private void Show( bool instant = false )
    {
        Hashtable param = new Hashtable();
        param.Add("time", instant ? 0.20f * 0f : 0.20f);
        param.Add("islocal", true);
        param.Add("x", SHOWN_X);
        iTween.MoveTo(gameObject, param);
    }

}
