/*
 * Base class for consumable items. Subclasses set _varName in Start to name their VarManager
 * counter. A click calls UseTool, which slides the button out, subtracts one from the counter,
 * logs the change and posts it. UpdateTime refreshes the label from the counter.
 */
using UnityEngine;
using System.Collections;

public class Props : MonoBehaviour {
	public UILabel lblItemNum;
	public int time;
	const float _showX = -165;
	const float _hideX = 0;
	protected string _varName = string.Empty;

	public int UpdateTime() {
		time = Singleton<VarManager>.Instance.GetVar<int>(_varName);
		if (lblItemNum != null) {
			lblItemNum.text = time.ToString();
		}
		return time;
	}
	/// <summary>
	/// MoveOut and MoveIn tween local x between 0 and -165 over half a second.
	/// </summary>
	public void MoveOut() {
		Hashtable moveOutHash = new Hashtable();
		moveOutHash.Add("time", 0.5f);
		moveOutHash.Add("islocal", true);
		moveOutHash.Add("easetype", iTween.EaseType.easeOutExpo);
		moveOutHash.Add("x", _hideX);
		iTween.MoveTo(gameObject, moveOutHash);
	}
	public void MoveIn() {
		Hashtable moveInHash = new Hashtable();
		moveInHash.Add("time", 0.5f);
		moveInHash.Add("islocal", true);
		moveInHash.Add("easetype", iTween.EaseType.easeInExpo);
		moveInHash.Add("x", _showX);
		iTween.MoveTo(gameObject, moveInHash);
	}

	void OnClick() {
		UseTool();
	}
	
	public virtual void UseTool() {
		MoveOut();

		int time = Singleton<VarManager>.Instance.GetVar<int>(_varName);
		Singleton<VarManager>.Instance.SetVar(_varName, time - 1);
		Singleton<LogUtil>.Instance.SaveItemChangeInfo("UseItem", _varName, false);
		Singleton<HttpBusiness>.Instance.PostItemChangeInfo();
	}
}
