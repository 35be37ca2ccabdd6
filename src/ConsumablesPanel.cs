/*
 * Shows this panel when a game starts and hides it again when the first brick is placed, dropped
 * or discarded, or when the game ends. The three brick listeners are registered only inside the
 * game-start handler. Whichever event fires first removes them, so the panel reacts to one brick
 * per game. Showing and hiding tween local x between -200 and 0.
 */
using UnityEngine;
using System.Collections;

public class ConsumablesPanel : MonoBehaviour
{
    private const int HIDDEN_X = -200;
    private const int SHOWN_X = 0;

    // Listens for the start and end of the game
    void Start()
    {
        // GAME_OVER and END_GAME share one handler, so either ending hides the panel and drops the
        // brick listeners.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_OVER, new DelegateEventHandler(_HandleEndGame));
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleEndGame));
    }

    void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, new DelegateEventHandler(_HandleGameStart));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_OVER, new DelegateEventHandler(_HandleEndGame));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.END_GAME, new DelegateEventHandler(_HandleEndGame));
            // The brick listeners are still registered if the object is destroyed mid-game before
            // any brick event, so they are removed here as well.
            _RemoveBrickEventListeners();
        }
    }

    private void _RemoveBrickEventListeners()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, new DelegateEventHandler(_HandleBrickPlacedOrLost));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, new DelegateEventHandler(_HandleBrickPlacedOrLost));
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED, new DelegateEventHandler(_HandleBrickPlacedOrLost));
        }
    }

    // Handler for when the game starts
    void _HandleGameStart(BaseEvent evt) 
    {
        // While a tutorial is active the panel stays hidden, but the brick listeners are still
        // added below.
        if (!Singleton<TutorialsManager>.Instance.hasActiveTutorial)
        {
            _Show(false);   
        }

         Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, new DelegateEventHandler(_HandleBrickPlacedOrLost));
         Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DROPPED, new DelegateEventHandler(_HandleBrickPlacedOrLost));
         Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DISCARDED, new DelegateEventHandler(_HandleBrickPlacedOrLost));
    }

    // Handler for when the game ends
    void _HandleEndGame(BaseEvent evt) 
    {
        _Hide(false);
        _RemoveBrickEventListeners();
    }

    void _HandleBrickPlacedOrLost(BaseEvent evt) 
    {
        // After the first brick outcome the panel hides and all three brick events are
        // unsubscribed. Later bricks in the same game therefore do nothing until the next
        // START_GAME registers them again.
        _Hide(false);
        _RemoveBrickEventListeners();
    }

    // Hides the container
    private void _Hide (bool instant = false) 
    {
        Hashtable param = new Hashtable();
        // instant gives a zero duration; every caller in this class passes false, so all moves
        // take 0.2 seconds.
        param.Add("time", instant ? 0.20f * 0f : 0.20f);
        param.Add("islocal", true);
        param.Add("x", HIDDEN_X);
        iTween.MoveTo(gameObject, param);
    }

    // Shows the container
    private void _Show (bool instant = false) 
    {
        Hashtable param = new Hashtable();
        param.Add("time", instant ? 0.20f * 0f : 0.20f);
        param.Add("islocal", true);
        param.Add("x", SHOWN_X);
        iTween.MoveTo(gameObject, param);
    }
}
