/*
 * Keeps a UILabel showing the integer VITALITY variable. It reads the value on Start and rereads
 * it each time a VITALITY event fires, so the label never caches it.
 */
using UnityEngine;

public class VitalityLabel : MonoBehaviour
{
	private UILabel _label;

	// Use this for initialization
	void Start ()
	{
		_label = GetComponent<UILabel>();
		
		_label.text = Singleton<VarManager>.Instance.GetVar<int>("VITALITY").ToString();
		
		Singleton<EventManager>.Instance.AddEventListener ("VITALITY", _HandleVitalityChanged);
	}

	void OnDestroy () 
	{
		if (Singleton<EventManager>.exists) 
		{
			Singleton<EventManager>.Instance.RemoveEventListener ("VITALITY", _HandleVitalityChanged);
		}
	}
	
	void _HandleVitalityChanged (BaseEvent evt)
	{
		_label.text = Singleton<VarManager>.Instance.GetVar<int>("VITALITY").ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
