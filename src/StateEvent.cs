/*
 * A change event holding the new and previous state names, which can be read but not set after
 * construction. Extra data goes to BaseEvent.
 */
using UnityEngine;

public class StateEvent : BaseEvent {
	
	static public string CHANGE = "CHANGE";
	
	private string _stateName;
	public string stateName{
		get {return _stateName;}
	}
	
	private string _prevStateName;
	public string prevStateName{
		get {return _prevStateName;}
	}
	
	
	
	
	public StateEvent(string eventTypeIn,string stateNameIn, string prevStateNameIn, object dataIn = null) : base (eventTypeIn, dataIn){
		_stateName = stateNameIn;
		
		_prevStateName = prevStateNameIn;
	}	
}
