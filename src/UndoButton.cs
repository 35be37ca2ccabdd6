using UnityEngine;

/// <summary>
/// The undo button: for one Mana, the highest brick of the tower is zapped away. CharacterCastEffects
/// and CharacterAnimator play the cast on UNDO_USED; the brick is removed once the zap has hit it.
/// </summary>
public class UndoButton : MonoBehaviour {
	private Brick _undoneBrick;

	private void OnClick() {
		string state = Singleton<StateManager>.Instance.state;
		if ((state != "GAME" && state != "INTRO") || _undoneBrick != null) {
			return;
		}
		if (Singleton<TutorialsManager>.Instance.hasActiveTutorial && !Singleton<TutorialsManager>.Instance.currentTutorial.undosEnabled) {
			return;
		}
		
		Brick highest = null;
		foreach (Brick brick in Singleton<BrickManager>.Instance.bricks) {
			if (brick.placed && !brick.frozen && brick != Singleton<BrickManager>.Instance.roof && (highest == null || brick.transform.position.y > highest.transform.position.y)) {
				highest = brick;
			}
		}
		if (highest == null) {
			return;
		}
		
		// Undo spends Mana as a cast does.
		if (Singleton<VarManager>.Instance.GetVar<int>("Mana") <= 0) {
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.USE_DEPLETED_MANA, null));
			return;
		}
		Singleton<VarManager>.Instance.AddToVar<int>("Mana", -1);
		Singleton<VarManager>.Instance.AddToVar<int>(VarName.UNDO_USED, 1);
		
		_undoneBrick = highest;
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.UNDO_USED, highest));
		// The cast's lightning reaches the brick 0.3 s later.
		Invoke("_RemoveBrick", 0.3f);
	}
	
	private void _RemoveBrick() {
		if (_undoneBrick != null) {
			Singleton<BrickManager>.Instance.RemoveBrick(_undoneBrick);
		}
		_undoneBrick = null;
	}
}
