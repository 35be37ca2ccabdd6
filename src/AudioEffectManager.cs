/*
 * Maps event names to effect definitions and spawns an effect for each matching registration when
 * that event fires. RegisterEffect must fill the map before Init, which subscribes one handler per
 * event name; OnDestroy removes those handlers again. Spawned effects stay in an active list that
 * Update ticks each frame, until their completion callback stops, removes and destroys them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioEffectManager : Singleton<AudioEffectManager>
{
    /// <summary>
    /// One registration: the effect to create plus optional filters, where a null filter field
    /// means no filtering.
    /// </summary>
    private struct EventStruct
    {
        public EffectData effectData;
        public object eventData;
        public List<string> excludeStates;
    }

    private Dictionary<string, List<EventStruct>> _effectListeners = new Dictionary<string, List<EventStruct>>();
    private List<Effect> _activeEffects = new List<Effect>();

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Init()
    {
        foreach (string key in _effectListeners.Keys)
        {
            Singleton<EventManager>.Instance.AddEventListener(key, _HandleEvent);
        }
    }

    private void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            foreach (string key in _effectListeners.Keys)
            {
                Singleton<EventManager>.Instance.RemoveEventListener(key, _HandleEvent);
            }
        }
    }

    /// <summary>
    /// Several registrations may share an event name; they are handled in registration order.
    /// </summary>
    public void RegisterEffect(string eventName, EffectData effectData, object eventData = null, List<string> excludeStates = null)
    {
        if (!_effectListeners.ContainsKey(eventName))
        {
            _effectListeners.Add(eventName, new List<EventStruct>());
        }

        EventStruct evtStruct = new EventStruct();
        evtStruct.effectData = effectData;
        if (eventData != null)
        {
            evtStruct.eventData = eventData;
        }
        if (excludeStates != null)
        {
            evtStruct.excludeStates = excludeStates;
        }
        _effectListeners[eventName].Add(evtStruct);
    }

    private void Update()
    {
        // Iterates a copy so an effect that completes during UpdateEffect can remove itself from
        // the list.
        foreach (Effect effect in _activeEffects.ToArray())
        {
            effect.UpdateEffect();
        }
    }

    private void _HandleEvent(BaseEvent evt)
    {
        List<EventStruct> evtStructList = _effectListeners[evt.type];
        if (evtStructList != null)
        {
            foreach (EventStruct evtStruct in evtStructList)
            {
                // This is a reference comparison, since both sides are typed object.
                if (evtStruct.eventData != null && evtStruct.eventData != evt.data)
                {
                    continue;
                }

                if (evtStruct.excludeStates != null && evtStruct.excludeStates.Contains(Singleton<StateManager>.Instance.state))
                {
                    continue;
                }

                EffectData effectData = evtStruct.effectData;
                Effect effect = effectData.CreateEffect(gameObject);
                _activeEffects.Add(effect);
                // Subscribing before StartEffect matters: effects such as RandomAudioEffect
                // complete inside StartEffect, and that completion must already reach this
                // handler.
                effect.EffectCompleted += _HandleEffectCompleted;
                effect.StartEffect(evt);
            }
        }
    }

    private void _HandleEffectCompleted(Effect effect)
    {
        effect.EffectCompleted -= _HandleEffectCompleted;
        effect.StopEffect();
        _activeEffects.Remove(effect);
        Destroy(effect);
    }
}
