/*
 * Defines menu event type names as static strings equal to their field names. The constructor
 * passes the type and an optional payload, null by default, to BaseEvent.
 */
using UnityEngine;
using System;

public class MenuEvent : BaseEvent {
	
	public MenuEvent (string eventTypeIn, System.Object dataIn = null) : base (eventTypeIn, dataIn){
	}
	
	public static string MENU_OPENED = "MENU_OPENED";
	public static string SHARE_REQUEST = "SHARE_REQUEST";
	public static string CAMERA_ROLL = "CAMERA_ROLL";
	public static string SHARE_TOWER = "SHARE_TOWER";
	public static string SHARE_FACEBOOK = "SHARE_FACEBOOK";
	public static string SHARE_TWITTER = "SHARE_TWITTER";
	public static string SHARE_GENERAL = "SHARE_GENERAL";
	public static string SHOW_GAMECENTER = "SHOW_GAMECENTER";
	public static string SUBMENU_OPEN_REQUEST = "SUBMENU_OPEN_REQUEST";
	public static string WEBPAGE_OPENED = "WEBPAGE_OPENED";

}
