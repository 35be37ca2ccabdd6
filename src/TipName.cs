/*
 * Holds a single string constant, TIP, whose value equals its name.
 */
using UnityEngine;

public class TipName   
{
	public const string TIP = "TIP";	
}
