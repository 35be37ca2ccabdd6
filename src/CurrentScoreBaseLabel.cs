/*
 * Shows the world score bonus as a whole percentage in a label, set at Start and refreshed on each
 * level-up event.
 */
using UnityEngine;

public class CurrentScoreBaseLabel : MonoBehaviour {
    private UILabel _baseLabel;
    void Start() {
        _baseLabel = GetComponent<UILabel>();
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.LEVEL_UP, _HandleBonusChanged);
		// The bonus is recomputed before it is read so the label is current; the int cast
		// truncates, e.g. 0.257 shows 25%.
		Singleton<ScoreManager>.Instance.UpdateBonus();
		float levelBonus = Singleton<VarManager>.Instance.GetVar<float>("SCORE_WORLD_BONUS");
        _baseLabel.text = ((int)(levelBonus * 100)).ToString() + "%";	
	}

	void OnDestroy() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.LEVEL_UP, _HandleBonusChanged);
        }
    }

    private void _HandleBonusChanged(BaseEvent evt) {
		Singleton<ScoreManager>.Instance.UpdateBonus();
		float levelBonus = Singleton<VarManager>.Instance.GetVar<float>("SCORE_WORLD_BONUS");
        _baseLabel.text = ((int)(levelBonus * 100)).ToString() + "%";
	}
}
