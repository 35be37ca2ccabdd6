/*
 * Holds LEVEL_UP, whose text equals that of GameEvent.LEVEL_UP.
 */
using UnityEngine;
using System;

public class ProgressEvent : BaseEvent {
	
	public ProgressEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string LEVEL_UP = "LEVEL_UP";
}
