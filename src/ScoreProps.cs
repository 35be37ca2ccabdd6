/*
 * Score item: after the base use spends one ItemMoreScore, it announces MORE_SCORE_USED and adds 1
 * to SCORE_WORLD_BONUS.
 */
using UnityEngine;

public class ScoreProps : Props {

	// Use this for initialization
	void Start () {
		_varName = "ItemMoreScore";
	}

	void OnDestroy() {
	}

	public override void UseTool ()
	{
		base.UseTool ();
		Singleton<EventManager>.Instance.DispatchEvent(new PropsEvent("MORE_SCORE_USED"));
		Singleton<VarManager>.Instance.AddToVar<float>("SCORE_WORLD_BONUS", 1f);
	}
}
