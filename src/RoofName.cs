/*
 * Holds one string constant whose value, _ROOF, starts with an underscore.
 */
using UnityEngine;

public class RoofName  
{
	public const string _ROOF = "_ROOF";
}
