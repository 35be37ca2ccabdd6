/*
 * Holds one string constant, GAMEWORLD_CAMERAS_GROUP, whose value equals its name.
 */
using UnityEngine;

public class ShakeGroupName  
{
	public const string GAMEWORLD_CAMERAS_GROUP = "GAMEWORLD_CAMERAS_GROUP";
}
