/*
 * Turns the wind particle emitter on at a checkpoint once TowerLevel reaches checkpointStartWind,
 * and off at each game start. It uses the same threshold that WindController uses to arm the wind,
 * but starts emitting at the checkpoint itself rather than at its end.
 */
using UnityEngine;

public class WindParticleController : MonoBehaviour {

    private ParticleSystem emitter;

    void Start() {
        emitter = gameObject.GetComponent<ParticleSystem>();
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _HandleGameStart);
    }

    void Update() {
        
    }

    void OnDestroy()
    {
        if (Singleton<EventManager>.Instance)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleCheckpointReached);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _HandleGameStart);
        }
    }
    void _HandleCheckpointReached(BaseEvent evt) {
        // The enableEmission check makes this switch once per game, until START_GAME turns
        // emission off again.
        if (!emitter.enableEmission && Singleton<VarManager>.Instance.GetVar<int>("TowerLevel") >= Singleton<SettingsManager>.Instance.checkpointStartWind) {
            emitter.enableEmission = true;
        }
    }

    public void _HandleGameStart(BaseEvent evt) {
        emitter.enableEmission = false;
    }
}
