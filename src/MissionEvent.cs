/*
 * Defines mission event type names, each string equal to its field name. The constructor forwards
 * the type and an optional payload to BaseEvent.
 */
using UnityEngine;
using System;

public class MissionEvent : BaseEvent {
	
	public MissionEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string STARTED = "STARTED";
	/// <summary>
	/// ANALYTICS_COMPLETED and COMPLETED are separate strings and never compare equal.
	/// </summary>
	public static string ANALYTICS_COMPLETED = "ANALYTICS_COMPLETED";
	public static string COMPLETED = "COMPLETED";
	
	public static string STAR_EARNED = "STAR_EARNED";
	public static string STAR_EARNED_COMPLETE = "STAR_EARNED_COMPLETE";
	public static string MISSION_UPDATE_COMPLETED = "MISSION_UPDATE_COMPLETED";
	
	public static string ALL_MISSIONS_FINISHED = "ALL_MISSIONS_FINISHED";
	public static string SHOW_COMPLETED_CHECK = "SHOW_COMPLETED_CHECK";

	public static string CREATE_STAR = "CREATE_STAR";
}
