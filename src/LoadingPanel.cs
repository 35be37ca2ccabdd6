/*
 * Slides this panel between a shown and a hidden local height using iTween. It snaps into view
 * instantly on Start, then slides out over one second once the game state changes to "START" or
 * "MAIN". Other states leave it where it is.
 */
using UnityEngine;
using System.Collections;

public class LoadingPanel : MonoBehaviour
{
    #region MonoBehaviour

    private void Start()
    {
        _Show(true);

        Singleton<EventManager>.Instance.AddEventListener(StateEvent.CHANGE, _HandleStateChange);
    }

    private void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(StateEvent.CHANGE, _HandleStateChange);
        }
    }

    #endregion

    #region Private

    private void _HandleStateChange(BaseEvent evt)
    {
        string stateName = (evt as StateEvent).stateName;
        // Only these two states hide the panel, and it is never shown again after Start.
        switch (stateName)
        {
            case "START":
            case "MAIN":
                // Passing false gives the 1-second animated slide rather than an instant jump.
                _Hide(false);
                break;
        }
    }

    #endregion


    #region Public

    private void _Hide(bool instant = false)
    {
        Hashtable hash = new Hashtable();
        // A time of 0 makes iTween move at once, and 1 animates over one second.
        hash.Add("time", instant ? 0f : 1f);
        // With "islocal", y is read in the parent's space, so only the local height changes.
        hash.Add("islocal", true);
        hash.Add("y", HIDDEN_Y);
        iTween.MoveTo(gameObject, hash);
    }

    private void _Show(bool instant = false)
    {
        Hashtable hash = new Hashtable();
        hash.Add("time", instant ? 0f : 1f);
        hash.Add("islocal", true);
        hash.Add("y", SHOWN_Y);
        iTween.MoveTo(gameObject, hash);
    }

    #endregion

    /// <summary>
    /// The hidden and shown heights are local y values 800 units apart.
    /// </summary>
    private const int HIDDEN_Y = -400;
    private const int SHOWN_Y = 400;
}
