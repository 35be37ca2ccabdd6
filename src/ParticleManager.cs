/*
 * Turns game and particle events into play, stop and clear calls on the snow and confetti particle
 * systems. Start registers seven listeners, and OnDestroy removes the same seven, but only when an
 * EventManager instance exists.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public ParticleSystem snow;

    public ParticleSystem dust;

    public ParticleSystem confetti;

	void Start() {
		// Each registration here has a matching removal in OnDestroy. Adding one without the other
		// leaves a listener pointing at a destroyed component.
		Singleton<EventManager>.Instance.AddEventListener(ParticleEvent.SNOW_START, _HandleSnowStart);
		Singleton<EventManager>.Instance.AddEventListener(ParticleEvent.SNOW_STOP, _HandleSnowStop);
		Singleton<EventManager>.Instance.AddEventListener(ParticleEvent.WIND_START, _HandleWindStart);
		Singleton<EventManager>.Instance.AddEventListener(ParticleEvent.WIND_STOP, _HandleWindStop);
		Singleton<EventManager>.Instance.AddEventListener(ParticleEvent.CONFETTI_START, _HandleConfettiStart);
		Singleton<EventManager>.Instance.AddEventListener(ParticleEvent.CONFETTI_STOP, _HandleConfettiStop);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.RESET_GAME, _HandleResetGame);
	}
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(ParticleEvent.SNOW_START, _HandleSnowStart);
			Singleton<EventManager>.Instance.RemoveEventListener(ParticleEvent.SNOW_STOP, _HandleSnowStop);
			Singleton<EventManager>.Instance.RemoveEventListener(ParticleEvent.WIND_START, _HandleWindStart);
			Singleton<EventManager>.Instance.RemoveEventListener(ParticleEvent.WIND_STOP, _HandleWindStop);
			Singleton<EventManager>.Instance.RemoveEventListener(ParticleEvent.CONFETTI_START, _HandleConfettiStart);
			Singleton<EventManager>.Instance.RemoveEventListener(ParticleEvent.CONFETTI_STOP, _HandleConfettiStop);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.RESET_GAME, _HandleResetGame);
		}
	}
	void _HandleSnowStart(BaseEvent evt) {
		// Snow starts only when the HIGH_QUALITY var is true, but stopping and clearing apply
		// whatever its value.
		if (Singleton<VarManager>.Instance.GetVar<bool>("HIGH_QUALITY")) {
			snow.Play();
		}
	}
	void _HandleSnowStop(BaseEvent evt) {
		snow.Stop();
	}
	void _HandleResetGame(BaseEvent evt) {
		// Clear removes the live snow particles on reset without stopping emission, so snow that
		// was playing keeps falling.
		snow.Clear();
	}
	void _HandleConfettiStart(BaseEvent evt) {
		confetti.Play();
	}
	void _HandleConfettiStop(BaseEvent evt) {
		confetti.Stop();
	}
	void _HandleWindStart(BaseEvent evt) {
	}
	void _HandleWindStop(BaseEvent evt) {
	}
}
