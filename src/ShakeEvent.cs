/*
 * Defines shake event type names, each string equal to its field name. The constructor forwards
 * the type and an optional payload to BaseEvent.
 */
using UnityEngine;
using System;

public class ShakeEvent : BaseEvent {
	
	public ShakeEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string START_PERMANENT_HEAVY_SHAKE = "START_PERMANENT_HEAVY_SHAKE";
	public static string START_LARGE_BRICK_SHAKE = "START_LARGE_BRICK_SHAKE";
	public static string STOP_CURRENT_SHAKE = "STOP_CURRENT_SHAKE";
}
