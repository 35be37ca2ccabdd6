/*
 * Defines power-up event type names whose strings equal their field names. The constructor
 * forwards the type and an optional payload, null by default, to BaseEvent.
 */
using UnityEngine;
using System;

public class PowerUpEvent : BaseEvent {
	
	public PowerUpEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string MINIBASE_SPAWNED = "MINIBASE_SPAWNED";
	
	public static string MINIBASE_VINE_PIECE_SPAWNED = "MINIBASE_VINE_PIECE_SPAWNED";
	public static string MINIBASE_VINE_TOP_SPAWNED = "MINIBASE_VINE_TOP_SPAWNED";
	
	public static string BIRD_SPAWNED = "BIRD_SPAWNED";
	
	public static string EXTRA_MANA = "EXTRA_MANA";
	
}
