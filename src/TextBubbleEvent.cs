/*
 * Defines text bubble event names. Their values carry a TBE_ prefix, so they differ from their
 * field names.
 */
using UnityEngine;
using System;

public class TextBubbleEvent : BaseEvent {
	
	public TextBubbleEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string INIT = "TBE_INIT";
	public static string OPEN_COMPLETED = "TBE_OPEN_COMPLETED";
	public static string CLOSE_COMPLETED = "TBE_CLOSE_COMPLETED";
}
