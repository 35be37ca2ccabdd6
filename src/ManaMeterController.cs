/*
 * Pulses the mana label when mana changes, and during gameplay forwards depleted-mana warnings as
 * an effect event. SetMana cancels any pending pulse first, so only the latest change animates.
 */
using UnityEngine;
using System.Collections;

public class ManaMeterController : MonoBehaviour {
    private const int EMPTY_Y = -135;
    private const int FILL_HEIGHT = 108;

    GameObject _manaLabel;

    private int _mana;
    private int _previousMana;

    void Start () {
        _manaLabel = WBTools.FindChildByName(gameObject, "ManaContainer/ManaLabel");
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.USE_DEPLETED_MANA, new DelegateEventHandler(_FlashDepleted));
    }

    void OnDestroy()
    {
        // Stops a delayed pulse from firing after the object is gone.
        CancelInvoke();
        if (Singleton<EventManager>.exists) Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.USE_DEPLETED_MANA, new DelegateEventHandler(_FlashDepleted));
    }

    public void SetMana(int mana) {
        _previousMana = _mana;
        _mana = mana;

        CancelInvoke("_UpdateManaMeter");

        // This is a delay to account for challenge stage flashing
        if (_mana > _previousMana)
        {
            // Example: going from 3 to 5 pulses after 0.5 seconds; going from 5 to 2, or staying
            // at the same value, pulses at once.
            Invoke("_UpdateManaMeter", 0.5f);
        }
        else
        {
            _UpdateManaMeter();
        }
    }

    private void _UpdateManaMeter() {
        // Tween from big to small
        _manaLabel.transform.localScale = new Vector3(1.4f,1.4f,1f);
        Hashtable param = new Hashtable();
        param.Add("scale", new Vector3(1f,1f,1f));
        param.Add("time", 0.2f);
        param.Add("delay", 0.4f);
        param.Add("islocal", true);
        iTween.ScaleTo(_manaLabel, param);
    }

    private void _FlashDepleted(BaseEvent evt = null)
    {
        // Depleted-mana warnings outside the GAME state are dropped.
        if (Singleton<StateManager>.Instance.state == "GAME")
        {
            Singleton<EventManager>.Instance.DispatchEvent(new EffectEvent(EffectEvent.MANA_DEPLETED));
        }
    }
}
